/*
 * Pausing stops scaled time and the registered objects' updates together; unpausing restores both
 * and resets the time scale to 1.
 */
using UnityEngine;

public static class BlSystemInfo {
    public static void PauseOn() {
        Time.timeScale = 0f;
        BlSingleton<BlMonoBehaviourObjectManager>.Instance.UpdateValid(false);
    }

    public static void PauseOff() {
        Time.timeScale = 1f;
        BlSingleton<BlMonoBehaviourObjectManager>.Instance.UpdateValid(true);
    }
}
