using UnityEngine;

/// <summary>
/// The loading overlay between scenes: the "UIInGameLoading" prefab from Resources (an empty object when there is none),
/// kept across scene loads and active while shown.
/// </summary>
public static class UIInGameLoadingController {
    private static GameObject s_overlay, s_scene;

    // The scene's Canvas: when the load has replaced it the overlay hides itself, as the loader's coroutine ends with its scene.
    public static void Show() { s_scene = GameObject.Find("Canvas"); Overlay().SetActive(true); }

    public static void Hide() { Overlay().SetActive(false); }

    private static GameObject Overlay() {
        if (s_overlay == null) {
            GameObject prefab = Resources.Load<GameObject>("UIInGameLoading");
            s_overlay = prefab != null ? Object.Instantiate(prefab) : new GameObject("UIInGameLoading");
            Object.DontDestroyOnLoad(s_overlay);
            s_overlay.AddComponent<AutoHide>();
        }
        return s_overlay;
    }

    private class AutoHide : MonoBehaviour { void Update() { if (s_scene == null) Hide(); } }
}
