/*
 * A component whose PrefabPrepareForStage takes a tier and changes no state.
 */
using UnityEngine;

public class ZombieMemoryPoolManagerNew : MonoBehaviour {
    public void PrefabPrepareForStage(int tier) {
    }
}
