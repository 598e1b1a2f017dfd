using UnityEngine;

/// <summary>
/// The loading overlay between scenes: the "UIInGameLoading" prefab from Resources (an empty object when there is none),
/// kept across scene loads and active while shown.
/// </summary>
public static class UIInGameLoadingController {
    private static GameObject s_overlay;

    public static void Show() { Overlay().SetActive(true); }

    public static void Hide() { Overlay().SetActive(false); }

    private static GameObject Overlay() {
        if (s_overlay == null) {
            GameObject prefab = Resources.Load<GameObject>("UIInGameLoading");
            s_overlay = prefab != null ? Object.Instantiate(prefab) : new GameObject("UIInGameLoading");
            Object.DontDestroyOnLoad(s_overlay);
        }
        return s_overlay;
    }
}
