using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A value text with its caption.
/// </summary>
public class UIDoubleText : MonoBehaviour {
    public Text m_text;
    public Text m_secondText;

    public Text UIText { get { return m_text; } }
    public Text UISecondText { get { return m_secondText; } }
}
