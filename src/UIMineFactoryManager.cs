/*
 * A component whose Initialize takes no action.
 */
using UnityEngine;

public class UIMineFactoryManager : MonoBehaviour {
    public void Initialize() {
    }
}
