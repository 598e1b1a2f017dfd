/*
 * Reports the screen as a rect from the origin sized Screen.width by Screen.height, and the system
 * language as its enum name.
 */
using UnityEngine;

public static class BlDeviceInfo {
    public static BlRect2D ScreenRectScreenCoordinate() {
        return new BlRect2D(Vector2.zero, new Vector2(Screen.width, Screen.height));
    }

    public static string GetSystemLanguage() {
        return Application.systemLanguage.ToString();
    }
}
