/*
 * Counts barricade touches in a public counter.
 */
using UnityEngine;

public class FeverModeController : MonoBehaviour {
    public int touchCount;

    public void TouchedBarricade() {
        ++touchCount;
    }
}
