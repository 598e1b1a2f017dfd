using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button with a label whose image switches between its enabled and disabled sprite.
/// </summary>
public class UILayerButton : MonoBehaviour {
    public Button m_button;
    public Text m_buttonText;
    public Image m_image;
    public Sprite m_enableSprite;
    public Sprite m_disableSprite;

    public Text ButtonText { get { return m_buttonText; } }

    public void SetButtonImage(bool enable) { m_image.sprite = enable ? m_enableSprite : m_disableSprite; }

    public void SetButtonInteractable(bool interactable) { m_button.interactable = interactable; }
}
