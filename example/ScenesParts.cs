// Placeholder parts of the scenes, each replaced by its own file.
using UnityEngine;

public static partial class Scenes {
    static UILayer BuildShopLayer(Transform layers) { return null; }
    static void BuildRemoveAdBanner(Transform side) { }
    static void RegisterShopPrefabs() { }
}
