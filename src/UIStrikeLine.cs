using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A line drawn through a text; its length is the line image's width, and a zero length hides it.
/// </summary>
public class UIStrikeLine : MonoBehaviour {
    public Image m_lineImage;

    public Image lineImage { get { return m_lineImage; } }

    public float length {
        get { return m_lineImage.rectTransform.sizeDelta.x; }
        set {
            m_lineImage.rectTransform.sizeDelta = new Vector2(value, m_lineImage.rectTransform.sizeDelta.y);
            m_lineImage.enabled = value > 0f;
        }
    }
}
