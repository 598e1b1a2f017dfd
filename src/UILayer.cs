using System;
using System.Text;
using DG.Tweening;
using UnityEngine;

public enum SceneAnimation { ScaleUp, ScaleDown }

public enum EventLayer { WillBeOpen, Opened, WillBeClose, Closed }

public delegate void EventLayerCallback(UILayer layer, EventLayer eventLayer);

/// <summary>
/// A screen opened from the GNB bar: scales in on Open and out on Close, and reports each step to m_callBack.
/// </summary>
public abstract class UILayer : BlMonoBehaviourObject {
    private const float AnimationTime = 0.2f;

    protected EventLayerCallback m_callBack;
    protected RectTransform m_rectTransform;
    protected StringBuilder m_strBuilder = new StringBuilder();
    private int m_animationId;

    public abstract UILayerController.GNBLayer GNBType();
    protected abstract SceneAnimation OpenAnimation();
    protected abstract SceneAnimation CloseAnimation();
    protected virtual bool IsResizingLayer() { return false; }
    protected virtual void Enable() { }
    protected virtual void Disable() { }
    public virtual void OnLevelEnter(BlMemoryStream memoryStream) { }
    public virtual void OnLevelExit(BlMemoryStream memoryStream) { }

    public void Open() {
        gameObject.SetActive(true);
        m_rectTransform = GetComponent<RectTransform>();
        // A resizing layer covers its parent's whole area.
        RectTransform parent = transform.parent as RectTransform;
        if (IsResizingLayer() && parent != null) {
            m_rectTransform.sizeDelta = parent.sizeDelta;
        }
        transform.localScale = Vector3.one;
        Send(EventLayer.WillBeOpen);
        Enable();
        Animate(OpenAnimation(), () => Send(EventLayer.Opened));
    }

    public void Close(Action closedCallback = null) {
        m_rectTransform = GetComponent<RectTransform>();
        Send(EventLayer.WillBeClose);
        Animate(CloseAnimation(), () => {
            Disable();
            gameObject.SetActive(false);
            // Full size again, so a layer shown later by SetActive alone is visible.
            transform.localScale = Vector3.one;
            Send(EventLayer.Closed);
            if (closedCallback != null) {
                closedCallback();
            }
        });
    }

    private void Send(EventLayer eventLayer) {
        if (m_callBack != null) {
            m_callBack(this, eventLayer);
        }
    }

    // A later Open or Close drops the end of an animation still running.
    private void Animate(SceneAnimation animation, Action finished) {
        int id = ++m_animationId;
        bool up = animation == SceneAnimation.ScaleUp;
        transform.localScale = up ? Vector3.zero : Vector3.one;
        transform.DOScale(up ? 1f : 0f, AnimationTime).OnComplete(() => {
            if (id == m_animationId) {
                finished();
            }
        });
    }
}
