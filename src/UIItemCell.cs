/*
 * Binds one item to a shop row. SetItem fills the icon, name and explanation, then runs Refresh,
 * and Update repeats Refresh each frame while the row is active. Refresh pulls fresh data and then
 * redraws the button text and state. A click uses the item only when it reports itself usable,
 * then saves the game and statistics data.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An item row of the item shop: shows a UIItemData and uses the item from its button (wired to OnUseButtonClick).
/// </summary>
public class UIItemCell : MonoBehaviour {
    public Image m_iconImage;
    public Text m_nameText;
    public Text m_explainText;
    public UIDoubleTextButton m_button;
    public UIImageList m_currencyIcon;

    private UIItemData m_itemData;
    private StringBuilder m_strBuilder = new StringBuilder();
    private Vector2 m_buttonTextPosition;
    private Vector2 m_buttonTitlePosition;

    public void SetItem(UIItemData itemData, UIImageList iconList) {
        // m_itemData is null only before the first SetItem, so a reused row keeps its first label
        // positions, which RefreshButtonState receives on each refresh.
        if (m_itemData == null) {
            m_buttonTextPosition = m_button.buttonTextTM.localPosition;
            m_buttonTitlePosition = m_button.secondTextTM.localPosition;
        }
        m_itemData = itemData;
        itemData.SetItemIconImage(m_iconImage, iconList);
        m_nameText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Mid_B, itemData.ItemName(m_strBuilder));
        m_explainText.text = LanguageFontSizeDataTable.SetFontSize(FontSizeType.Small_B, itemData.ItemExplain(m_strBuilder));
        Refresh();
    }

    private void Update() {
        if (m_itemData != null) {
            Refresh();
        }
    }

    private void Refresh() {
        // Data is refreshed first, so the button text and state drawn next use current values.
        m_itemData.RefreshData();
        m_itemData.RefreshButtonText(m_strBuilder, m_button);
        m_itemData.RefreshButtonState(m_currencyIcon, m_button, m_buttonTextPosition, m_buttonTitlePosition);
        m_itemData.CheckButtonState(m_button);
    }

    public void OnUseButtonClick() {
        if (m_itemData.CheckItemUseable() == false) {
            return;
        }
        BlSoundManager.Instance.Play(BlAudioSource.Type.Effect, "UI_button_touch(-3d).wav");
        m_itemData.UseItem();
        // Both saves follow the use, so the item's effect is stored at once.
        BlSingleton<GameSaveDataManager>.Instance.FileSave();
        BlSingleton<StatisticsDataManager>.Instance.FileSave();
    }

    private void OnApplicationPause(bool pauseState) {
        if (m_itemData != null) {
            m_itemData.OnApplicationPause(pauseState);
        }
    }
}
