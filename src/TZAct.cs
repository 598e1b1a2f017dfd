/*
 * Starts the anti-cheat library's obscured-value, speed-hack and injection detectors, and routes
 * each detection through ForceQuitWithWarning. That handler logs, opens a one-button popup under
 * the Canvas object using the act001, act002 and act003 strings, and quits the application when
 * the button is pressed.
 */
using UnityEngine;
using System.Collections;

public class TZAct : BlSingleton<TZAct> {

#region Interface

    // Initialize and register events
    public void Initialize() {
        // The obscured-value detector is only started when it is not already running. keepAlive is
        // set on any existing instance before starting.
        if (CodeStage.AntiCheat.Detectors.ObscuredCheatingDetector.IsRunning == false) {
            if (CodeStage.AntiCheat.Detectors.ObscuredCheatingDetector.Instance != null) {
                CodeStage.AntiCheat.Detectors.ObscuredCheatingDetector.Instance.keepAlive = true;
            }

            CodeStage.AntiCheat.Detectors.ObscuredCheatingDetector.StartDetection(OnOCDetected);
        }

        // The speed-hack and injection detectors are started on every call, with no running check.
        if (CodeStage.AntiCheat.Detectors.SpeedHackDetector.Instance != null) {
            CodeStage.AntiCheat.Detectors.SpeedHackDetector.Instance.keepAlive = true;
        }

        CodeStage.AntiCheat.Detectors.SpeedHackDetector.StartDetection(OnSHDetected);

        if (CodeStage.AntiCheat.Detectors.InjectionDetector.Instance != null) {
            CodeStage.AntiCheat.Detectors.InjectionDetector.Instance.keepAlive = true;
        }

        CodeStage.AntiCheat.Detectors.InjectionDetector.StartDetection(OnIJDetected);
    }

    // Check routine for warning popup
    public IEnumerator WarningPopupCheckCoroutine() {
        // Yields every frame until the button handler clears m_popup, then waits one more frame.
        while (m_popup != null) {
            yield return null;
        }

        yield return null;
    }
#endregion

#region Sub routine

    private void OnOCDetected() {
        Debug.Log("OnOCDetected");

        ForceQuitWithWarning();
    }

    private void OnSHDetected() {
        Debug.Log("OnSHDetected");

        ForceQuitWithWarning();
    }

    private void OnIJDetected() {
        Debug.Log("OnIJDetected");

        ForceQuitWithWarning();
    }


    /// <summary>
    /// Points at the newest popup; each detection opens another one and overwrites this reference.
    /// </summary>
    private UIPopupOneButton m_popup;

    private void ForceQuitWithWarning() {
        GameObject popup = Instantiate(Resources.Load("UIOneButtonPopup") as GameObject, GameObject.Find("Canvas").transform);
        m_popup = popup.GetComponent<UIPopupOneButton>();
        m_popup.Initialize(BlSingleton<StringDataTable>.Instance.Get("act001"), BlSingleton<StringDataTable>.Instance.Get("act002"),
                           BlSingleton<StringDataTable>.Instance.Get("act003"), OnWarningPopupClickedButton);
        m_popup.Open();

        StartCoroutine(WarningPopupCheckCoroutine());
    }

    private void OnWarningPopupClickedButton() {
        // Cleared before quitting so that WarningPopupCheckCoroutine ends.
        m_popup = null;

        Application.Quit();
    }
#endregion
}
