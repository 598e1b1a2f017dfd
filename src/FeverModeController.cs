using UnityEngine;

public class FeverModeController : MonoBehaviour {
    public int touchCount;
    public float gauge;
    public float feverTime;

    public bool IsFever {
        get { return feverTime > 0; }
    }

    public void TouchedBarricade() {
        if (IsFever) {
            return;
        }

        ++touchCount;
        gauge = touchCount / (float)BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.FeverModeRequireTouchCount).value;
        if (gauge >= 1) {
            feverTime = (float)BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.FeverModeDuration).value;
            touchCount = 0;
            gauge = 0;
        }
    }

    public void UpdateFever(float deltaTime) {
        feverTime = Mathf.Max(0, feverTime - deltaTime);
    }

    public void ResetFever() {
        touchCount = 0;
        gauge = 0;
        feverTime = 0;
    }
}
