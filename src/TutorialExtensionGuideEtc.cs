/*
 * Lets any user action through when no step action is set; otherwise only the matching one.
 */
using UnityEngine;

public class TutorialExtensionGuideEtc : MonoBehaviour {
    public TutorialSubStepUserAction.Type? currentStepAction;

    public bool UserActionValid(TutorialSubStepUserAction.Type type) {
        return currentStepAction == null || currentStepAction.Value == type;
    }
}
