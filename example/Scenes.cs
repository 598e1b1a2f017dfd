// The scenes and prefabs that Unity's scene and prefab files would hold, built in code.
using UnityEngine;

public static class Scenes {
    public static void Register() {
        EngineHost.RegisterScene("SceneIntro", () => { new GameObject("Main Camera").AddComponent<Camera>(); });
    }

    public static void Drop(float x) { }
    public static void Lift() { }
}
