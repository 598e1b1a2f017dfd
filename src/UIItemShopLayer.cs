using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shop layer and its table's user: the item rows (by order), then the gem rows of every crystal product up to remove-ad (by order).
/// </summary>
public class UIItemShopLayer : UILayer, BlITableUser {
    public GameObject m_itemCellPrefab;
    public GameObject m_gemCellPrefab;
    public UIImageList m_itemIconList;
    public UIImageList m_gemIconList;
    public Animator m_crystalFlyEffect;

    private BlTable m_table;
    private List<UIItemData> m_items;
    private List<UIGemsData> m_gems;

    public override UILayerController.GNBLayer GNBType() { return UILayerController.GNBLayer.ItemShop; }
    protected override SceneAnimation OpenAnimation() { return SceneAnimation.ScaleUp; }
    protected override SceneAnimation CloseAnimation() { return SceneAnimation.ScaleDown; }

    // The table finds this layer as its user (GetComponentInParent).
    protected override void OnAwake() { m_table = GetComponentInChildren<BlTable>(); }

    // The store starts initializing here, so it is ready before the first purchase.
    protected override void OnStart() { _ = IAPHelper.Instance; }

    protected override void Enable() { m_table.UpdateCellList(); }

    // Scrolls the table so that the first gem row is at the top.
    public void ShowGemRows() {
        BuildRows();
        m_table.SetForceOffsetPosition(m_items.Count);
    }

    public void PlayCrystalFlyEffect(int crystal) {
        BlSingleton<GameSaveDataManager>.Instance.resource.crystal.Add(crystal);
        BlSingleton<GameSaveDataManager>.Instance.FileSave();
        if (m_crystalFlyEffect != null) {
            // Replaying "None" first restarts the effect even while it plays; it hides itself at its end.
            m_crystalFlyEffect.Play("None");
            m_crystalFlyEffect.gameObject.SetActive(true);
            m_crystalFlyEffect.SetBool("bPlay", true);
        }
    }

    private void BuildRows() {
        if (m_items != null) {
            return;
        }
        m_items = new List<UIItemData>();
        UIItemData autoTap = new UIItemAutoTapData();
        if (autoTap.IsEnable) {
            m_items.Add(autoTap);
        }
        m_items.Sort((a, b) => a.order.CompareTo(b.order));
        m_gems = new List<UIGemsData>();
        for (int i = 0; i <= (int)CrystalType.Crystal_removead; i++) {
            m_gems.Add(new UIGemsData((CrystalType)i));
        }
        m_gems.Sort((a, b) => a.order.CompareTo(b.order));
    }

    #region BlITableUser
    public Vector3 MaskLayerPosition(BlTable table) { return Vector3.zero; }

    public Vector2 MaskLayerSize(BlTable table) { return table.GetComponent<RectTransform>().sizeDelta; }

    public Vector2 DistanceOfBetweenCell() { return new Vector2(0f, 5f); }

    public int NumberOfCellDataInTable(BlTable table) {
        BuildRows();
        return m_items.Count + m_gems.Count;
    }

    public void PreUpdateCellList() { BuildRows(); }

    public RectTransform CellDataAtIndex(BlTable table, BlTableCell cell, int index) {
        bool isItem = index < m_items.Count;
        RectTransform rectTransform = cell.DataTransform;
        // A reused row of the other kind is replaced.
        if (rectTransform != null && (rectTransform.GetComponent<UIItemCell>() != null) != isItem) {
            Destroy(rectTransform.gameObject);
            rectTransform = null;
        }
        if (rectTransform == null) {
            rectTransform = Instantiate(isItem ? m_itemCellPrefab : m_gemCellPrefab).GetComponent<RectTransform>();
            rectTransform.localScale = Vector3.one;
        }
        if (isItem) {
            rectTransform.GetComponent<UIItemCell>().SetItem(m_items[index], m_itemIconList);
        } else {
            rectTransform.GetComponent<UIGemsCellData>().SetItemType(m_gemIconList, m_gems[index - m_items.Count]);
        }
        return rectTransform;
    }
    #endregion
}
