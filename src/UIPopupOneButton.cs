using System;
using UnityEngine.UI;

/// <summary>
/// A message popup with one button (wired to OnButtonClicked) that closes it and runs the given callback.
/// </summary>
public class UIPopupOneButton : UIPopup {
    public Text m_messageText;
    public Text m_buttonText;

    private Action m_onClick;

    protected override AnimationType OpenAnimationType() { return AnimationType.Scale; }
    protected override AnimationType CloseAnimationType() { return AnimationType.Scale; }

    public void Initialize(string title, string message, string buttonText, Action onClick) {
        m_popupTitleText.text = title;
        m_messageText.text = message;
        m_buttonText.text = buttonText;
        m_onClick = onClick;
    }

    public void OnButtonClicked() {
        Close();
        if (m_onClick != null) {
            m_onClick();
        }
    }
}
