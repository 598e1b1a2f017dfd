/*
 * Drives one hero tab: its open or locked look, its level label, the shared marker images the
 * controller parents onto its button, and at most one notification tag borrowed from
 * UINotificationManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHeroSelectTap : MonoBehaviour
{
    [SerializeField] Text m_levelText;
    [SerializeField] UILayerButton m_selectButton;
    [SerializeField] UIImageList m_unlockImage;

    private RectTransform m_rectTransform;
    private UINotificationTag m_notiTag;

    private Vector3 m_unlockPosition = Vector3.zero;
    /// <summary>
    /// A locked tab's button sits 35 units lower than an open one.
    /// </summary>
    private Vector3 m_lockPosition = new Vector3(0f, -35f, 0f);

    public RectTransform rectTransform
    {
        get { return m_rectTransform; }
    }

    private void Awake()
    {
        m_rectTransform = GetComponent<RectTransform>();
    }

    public void SetHeroTapButtonState(bool state)
    {
        m_selectButton.SetButtonImage(state);

        if (m_unlockImage != null)
        {
            m_unlockImage.gameObject.SetActive(!state);
        }

        m_levelText.gameObject.SetActive(state);

        if (state)
        {
            m_selectButton.transform.localPosition = m_unlockPosition;
        }
        else
        {
            m_selectButton.transform.localPosition = m_lockPosition;
        }
    }

    public void SetLockImage(bool bUnLock)
    {
        if (m_unlockImage == null)
        {
            return;
        }

        // The unlock sprite only changes while the lock overlay is shown, which is while the hero
        // is locked. Sprite 1 marks a hero that can be unlocked, and sprite 0 is a plain lock.
        if (m_unlockImage.gameObject.activeSelf)
        {
            m_unlockImage.SetImage((bUnLock == true) ? 1 : (0), false, 1f);
            m_unlockImage.image.SetNativeSize();
        }
    }

    public void SetSelectImage(Image selectImage, Vector3 imageLocalPosition)
    {
        // Reparenting with worldPositionStays set to false keeps the given local position, and
        // sibling index 0 draws the marker behind the button's other children.
        selectImage.rectTransform.SetParent(m_selectButton.transform, false);
        selectImage.rectTransform.localPosition = imageLocalPosition;
        selectImage.rectTransform.SetSiblingIndex(0);
    }

    public void SetLevelText(int level)
    {
        m_levelText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, string.Format("Lv. <color=#1396E6FF>{0:0}</color>", level));
    }

    public void AttachNotificationTag()
    {
        // Attaching again while a tag is held does nothing.
        if (m_notiTag != null)
            return;
        var rt = m_selectButton.gameObject.GetComponent<RectTransform>();
        m_notiTag = BlSingleton<UINotificationManager>.Instance.GetNotificationTag();
        m_notiTag.gameObject.SetActive(true);
        m_notiTag.rectTransform.SetParent(rt);
        m_notiTag.rectTransform.localScale = Vector3.one;
        // Places the tag at 35% of the button's width and half its height, measured from the
        // button's pivot.
        m_notiTag.rectTransform.localPosition = new Vector3(rt.sizeDelta.x * 0.35f, rt.sizeDelta.y * 0.5f);
        m_notiTag.PlayAnimation();
    }

    public void DetachNotificationTag()
    {
        if (m_notiTag == null)
            return;
        // Returns the tag to the manager's pool and clears the reference, so a later attach
        // fetches a fresh tag.
        BlSingleton<UINotificationManager>.Instance.ReturnNotificationTag(m_notiTag);
        m_notiTag.PlayDisappearAnimation();
        m_notiTag = null;
    }
}
