public static class GameConstants {
    public const string EmbededPatchID = "zapzombies_patch_";
    public const string EmbededPatchVersion = "1.0.18";
}
