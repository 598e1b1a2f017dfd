/// <summary>
/// Gives the device's screen rectangle converted into world units.
/// </summary>
public static class BlScreenCoordinate2D {
    public static BlRect2D RectWorldCoordinate() {
        return BlDeviceInfo.ScreenRectScreenCoordinate().ToWorldCoordinate();
    }
}
