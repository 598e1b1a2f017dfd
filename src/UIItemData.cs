using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One item sold in the item shop, as UIItemCell shows and uses it.
/// </summary>
public interface UIItemData {
    bool IsEnable { get; }
    int order { get; }
    string ItemName(StringBuilder strBuilder);
    string ItemExplain(StringBuilder strBuilder);
    void RefreshData();
    bool CheckItemUseable();
    void UseItem();
    void SetItemIconImage(Image iconImage, UIImageList iconList);
    void RefreshButtonText(StringBuilder strBuilder, UIDoubleTextButton button);
    void RefreshButtonState(UIImageList currencyIconImage, UIDoubleTextButton button, Vector2 buttonTextPosition, Vector2 buttonTitlePosition);
    void CheckButtonState(UIDoubleTextButton button);
    void OnApplicationPause(bool pauseState);
}
