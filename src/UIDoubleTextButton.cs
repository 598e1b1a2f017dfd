using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A layer button with a second label (title) and a list of background images.
/// </summary>
public class UIDoubleTextButton : UILayerButton {
    public Text m_secondText;
    public UIImageList m_imageList;

    public Button UIButton { get { return m_button; } }
    public Text SecondText { get { return m_secondText; } }
    public RectTransform buttonTextTM { get { return m_buttonText.rectTransform; } }
    public RectTransform secondTextTM { get { return m_secondText.rectTransform; } }
    public UIImageList ImageList { get { return m_imageList; } }

    public void SetButtonInteractable(bool interactable, bool changeImage) {
        SetButtonInteractable(interactable);
        if (changeImage) {
            SetButtonImage(interactable);
        }
    }
}
