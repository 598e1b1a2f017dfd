// Placeholder parts of the scenes, each replaced by its own file.
using UnityEngine;

public static partial class Scenes {
    static void BuildIntro() { Ui("Canvas", null); }
    static void RegisterIntroPrefabs() { }
    static void BuildBackground() { }
    static void RegisterBackgroundPrefabs() { }
    public static void Drop(float x) { }
    public static void Lift() { }
    static UILayer BuildImplantLayer(Transform layers) { return null; }
    static void RegisterImplantPrefabs() { }
    static void BuildHeroBar(Transform canvas) { }
    static void BuildServices(Transform canvas, Transform gmb) { }
    static void RegisterServicePrefabs() { }
}
