// The item shop layer (item and gem rows), its row prefabs and the remove-ad side banner.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes {
    /// <summary>
    /// Set by BuildShopLayer and read by BuildRemoveAdBanner, so the shop must be built first.
    /// </summary>
    static GameObject s_shop;

    static UILayer BuildShopLayer(Transform layers) {
        s_shop = Ui("ItemShop", layers, 0f, 0f, 640f, 900f);
        GameObject table = Ui("Table", s_shop.transform, 0f, 0f, 640f, 800f);
        Animator fly = Ui("CrystalFly", s_shop.transform).AddComponent<Animator>();
        // The shop and its crystal fly effect start hidden.
        s_shop.SetActive(false);
        fly.gameObject.SetActive(false);
        // The fly animator's two states refer to each other, None with 0 and Fly with 1, and
        // UISpriteEffect is attached to Fly.
        fly.AddState("None", 0f, "Fly");
        fly.AddState("Fly", 1f, "None");
        fly.AddBehaviour(new UISpriteEffect(), "Fly");
        table.AddComponent<BlTable>();
        UIItemShopLayer shop = s_shop.AddComponent<UIItemShopLayer>();
        // The cells are loaded by the same names that RegisterShopPrefabs registers, ItemCell and
        // GemCell.
        shop.m_itemCellPrefab = (GameObject)Resources.Load("ItemCell");
        shop.m_gemCellPrefab = (GameObject)Resources.Load("GemCell");
        // Eight item icons and nine gem icons, named ItemIcons_0 onward and GemIcons_0 onward.
        shop.m_itemIconList = Images("ItemIcons", s_shop.transform, 8);
        shop.m_gemIconList = Images("GemIcons", s_shop.transform, 9);
        shop.m_crystalFlyEffect = fly;
        return shop;
    }

    static void BuildRemoveAdBanner(Transform side) {
        // Made without a listener, since the banner component that handles the click is added
        // afterwards.
        Button button = Btn("RemoveAD", side, null);
        button.image.sprite = Art("RemoveAD");
        button.gameObject.SetActive(false);
        UISideInfoRemoveAd banner = button.gameObject.AddComponent<UISideInfoRemoveAd>();
        banner.UIItemShopGO = s_shop;
        button.onClick.AddListener(banner.OnClick);
    }

    static void RegisterShopPrefabs() {
        // As with the implant row, the cell is a UI child of the prefab root, and that child is
        // what gets registered.
        Transform item = Ui("ItemCell", EngineHost.CreatePrefab("ItemCell").transform, 0f, 0f, 640f, 150f).transform;
        UIItemCell itemCell = item.gameObject.AddComponent<UIItemCell>();
        itemCell.m_iconImage = Picture("Icon", item);
        itemCell.m_nameText = Label("Name", item);
        itemCell.m_explainText = Label("Explain", item);
        itemCell.m_button = DoubleTextButton("UseButton", item, itemCell.OnUseButtonClick);
        // The currency list holds one sprite, Currency_0, under the use button.
        itemCell.m_currencyIcon = Images("Currency", itemCell.m_button.transform, 1);
        EngineHost.RegisterPrefab("ItemCell", item.gameObject);

        Transform gem = Ui("GemCell", EngineHost.CreatePrefab("GemCell").transform, 0f, 0f, 640f, 150f).transform;
        gem.gameObject.AddComponent<Image>();
        // These frame, icon and text children are not stored in any field.
        Picture("IconFrame", gem);
        Picture("Icon", gem);
        Label("Name", gem);
        Label("Explain", gem);
        UIGemsCellData gemCell = gem.gameObject.AddComponent<UIGemsCellData>();
        gemCell.m_strikeLine = Picture("StrikeLine", gem).gameObject.AddComponent<UIStrikeLine>();
        // The strike line draws with the Image that its own Picture created.
        gemCell.m_strikeLine.m_lineImage = gemCell.m_strikeLine.GetComponent<Image>();
        gemCell.m_cellSaleTag = Picture("SaleTag", gem, Art("tag_sale"));
        gemCell.m_cellInfoTag = Images("InfoTag", gem, 3);
        gemCell.m_cellButton = DoubleTextButton("BuyButton", gem, gemCell.OnBuyButtonClick);
        EngineHost.RegisterPrefab("GemCell", gem.gameObject);
    }
}
