public static class GameConstants {
    /// <summary>
    /// Prefix and version of the patch data embedded in the build.
    /// </summary>
    public const string EmbededPatchID = "embeded_patch_";
    public const string EmbededPatchVersion = "1.0.18";
}
