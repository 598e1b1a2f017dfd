// Placeholder parts of the scenes, each replaced by its own file.
using UnityEngine;

public static partial class Scenes {
    static void BuildBackground() { }
    static void RegisterBackgroundPrefabs() { }
    public static void Drop(float x) { }
    public static void Lift() { }
    static UILayer BuildShopLayer(Transform layers) { return null; }
    static void BuildRemoveAdBanner(Transform side) { }
    static void RegisterShopPrefabs() { }
}
