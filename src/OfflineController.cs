/*
 * Hides the offline enzyme UI object when it is assigned and currently active.
 */
using UnityEngine;

public class OfflineController : MonoBehaviour {
    public GameObject uiOfflineEnzyme;

    public void RemoveUIOfflineEnzyme() {
        if (uiOfflineEnzyme != null && uiOfflineEnzyme.activeSelf) {
            uiOfflineEnzyme.SetActive(false);
        }
    }
}
