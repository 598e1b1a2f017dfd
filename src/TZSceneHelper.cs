/*
 * Caches the scene's TZScene and searches again only when the cached one is null or destroyed.
 */
using UnityEngine;

public static class TZSceneHelper {
    private static TZScene s_scene;

    public static TZScene Scene() {
        if (s_scene == null) {
            s_scene = Object.FindObjectOfType<TZScene>();
        }
        return s_scene;
    }
}
