using DG.Tweening;
using UnityEngine;

/// <summary>
/// The badge on a button: pops in, and shrinks away before it hides.
/// </summary>
public class UINotificationTag : MonoBehaviour {
    private const float AnimationTime = 0.2f;

    private RectTransform m_rectTransform;
    private int m_animationId;

    public RectTransform rectTransform {
        get {
            if (m_rectTransform == null) {
                m_rectTransform = GetComponent<RectTransform>();
            }
            return m_rectTransform;
        }
    }

    public void PlayAnimation() {
        ++m_animationId;
        transform.localScale = Vector3.zero;
        transform.DOScale(1f, AnimationTime);
    }

    public void PlayDisappearAnimation() {
        int id = ++m_animationId;
        transform.DOScale(0f, AnimationTime).OnComplete(() => {
            // A tag taken from the pool again meanwhile stays shown.
            if (id == m_animationId) {
                gameObject.SetActive(false);
            }
        });
    }
}
