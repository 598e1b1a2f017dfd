using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A popup window: scales in on Open and out on Close, and counts itself in UILayerController.PopupCount while shown.
/// </summary>
public abstract class UIPopup : BlMonoBehaviourObject {
    public enum AnimationType { Scale }

    private const float AnimationTime = 0.2f;

    public Text m_popupTitleText;

    private int m_animationId;
    private bool m_counted;

    protected abstract AnimationType OpenAnimationType();
    protected abstract AnimationType CloseAnimationType();

    protected virtual void OnFinishClosedAnimation() { gameObject.SetActive(false); }

    // Drops any animation still running and shows the popup at full size.
    public void Reset() {
        ++m_animationId;
        transform.localScale = Vector3.one;
    }

    public void Open() {
        gameObject.SetActive(true);
        CountPopup(true);
        transform.localScale = Vector3.zero;
        Animate(1f, null);
    }

    public void Close() {
        CountPopup(false);
        Animate(0f, OnFinishClosedAnimation);
    }

    private void Animate(float scale, Action finished) {
        int id = ++m_animationId;
        transform.DOScale(scale, AnimationTime).OnComplete(() => {
            if (id == m_animationId && finished != null) {
                finished();
            }
        });
    }

    private void CountPopup(bool shown) {
        if (m_counted == shown) {
            return;
        }
        m_counted = shown;
        UILayerController controller = FindObjectOfType<UILayerController>();
        if (controller != null) {
            controller.PopupCount += shown ? 1 : -1;
        }
    }
}
