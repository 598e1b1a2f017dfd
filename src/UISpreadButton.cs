using UnityEngine;

/// <summary>
/// Holding the button (press down/up wired from the button's pointer events) for m_pressTime seconds opens the spread part.
/// </summary>
public class UISpreadButton : MonoBehaviour {
    public GameObject m_spreadObject;
    public float m_pressTime = 0.5f;

    private bool m_pressed;
    private float m_pressTimer;
    private bool m_openByPress;

    // True when the last press opened the spread part, so its click is not a plain click.
    public bool isOpenByPressButton { get { return m_openByPress; } }

    public void OnPressDown() {
        m_pressed = true;
        m_pressTimer = 0f;
        m_openByPress = false;
    }

    public void OnPressUp() { m_pressed = false; }

    private void Update() {
        if (m_pressed == false || m_spreadObject.activeSelf) {
            return;
        }
        m_pressTimer += Time.deltaTime;
        if (m_pressTimer >= m_pressTime) {
            m_spreadObject.SetActive(true);
            m_openByPress = true;
        }
    }

    public void OnCloseButton() {
        m_spreadObject.SetActive(false);
        m_pressed = false;
        m_openByPress = false;
    }
}
