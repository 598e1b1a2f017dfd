/*
 * Axis-aligned rectangle given by its bottom-left corner and size, with conversions between screen
 * pixels and world units through the main camera's orthographic size and position.
 */
using UnityEngine;

public struct BlRect2D {
    public Vector2 leftBottom;
    public Vector2 size;

    public BlRect2D(Vector2 leftBottom, Vector2 size) {
        this.leftBottom = leftBottom;
        this.size = size;
    }

    public float Left() { return leftBottom.x; }
    public float Right() { return leftBottom.x + size.x; }
    public float Bottom() { return leftBottom.y; }
    public Vector2 Center() { return leftBottom + size / 2f; }

    // Screen pixels to world units through the orthographic main camera (the screen centre is the camera position).
    public BlRect2D ToWorldCoordinate() {
        float unit = WorldUnitPerPixel();
        return new BlRect2D((Vector2)Camera.main.transform.position + (leftBottom - ScreenHalf()) * unit, size * unit);
    }

    public BlRect2D ToScreenCoodinate() {
        float unit = WorldUnitPerPixel();
        return new BlRect2D((leftBottom - (Vector2)Camera.main.transform.position) / unit + ScreenHalf(), size / unit);
    }

    /// <summary>
    /// World height over pixel height: orthographicSize 5 on a 1000-pixel-high screen gives 0.01,
    /// so on an 800x1000 screen with the camera at the origin, pixel (0,0) maps to (-4,-5).
    /// </summary>
    private static float WorldUnitPerPixel() { return 2f * Camera.main.orthographicSize / Screen.height; }
    private static Vector2 ScreenHalf() { return new Vector2(Screen.width, Screen.height) / 2f; }
}
