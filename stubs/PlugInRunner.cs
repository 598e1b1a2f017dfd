// Stand-in helper for the plug-in stand-ins: the hidden DontDestroyOnLoad object that runs their per-frame work.
using System;
using System.Collections;
using UnityEngine;

class PlugInRunner : MonoBehaviour {
    static PlugInRunner s_runner;

    internal static void Run(IEnumerator routine) {
        if (s_runner == null) {
            GameObject go = new GameObject("PlugInRunner");
            go.hideFlags = HideFlags.HideAndDontSave;
            DontDestroyOnLoad(go);
            s_runner = go.AddComponent<PlugInRunner>();
        }
        s_runner.StartCoroutine(routine);
    }

    internal static void NextFrame(Action action) { Run(Later(action)); }

    static IEnumerator Later(Action action) {
        yield return null;
        action();
    }
}
