// The implant layer (list, guide, awaken panel, sell popup) and its row prefab.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes {
    /// <summary>
    /// The row prefab's UI child, set by RegisterImplantPrefabs and handed to the table below, so
    /// the prefabs must be registered before the play scene is built.
    /// </summary>
    static GameObject s_implantCell;

    static UILayer BuildImplantLayer(Transform layers) {
        GameObject go = Ui("ImplantLayer", layers, 0f, 0f, 720f, 1000f);
        go.SetActive(false);
        Transform t = go.transform;
        UIImplantLayer layer = go.AddComponent<UIImplantLayer>();
        layer.m_bioChipText = Label("BioChip", t, 0f, 450f);
        GameObject table = Ui("Table", t, 0f, 300f, 604f, 455f);
        table.AddComponent<BlTable>();
        table.AddComponent<UIImplantTableAnimation>();
        UIImageList icons = table.AddComponent<UIImageList>();
        // One icon per index, Implant_0 to Implant_21.
        icons.m_images = new Sprite[22];
        for (int i = 0; i < 22; ++i) icons.m_images[i] = Art("Implant_" + i);
        table.AddComponent<UIImplantTableUser>().m_implantCellPrefab = s_implantCell;
        layer.m_awakenBackground = Picture("AwakenBackground", t, Art("AwakenBackground"));
        BuildAwakenPanel(t);
        layer.m_awakenButton = LayerButton("AwakenButton", t, layer.OnAwakenClick);
        layer.m_pullUpButton = DoubleTextButton("PullUpButton", t, layer.OnPullUpImplantClick);
        Set(layer, "m_awakenTitle", Label("AwakenTitle", t));
        Set(layer, "m_awakenExplainText", Label("AwakenExplain", t));
        // A test button labelled +90000000 calls AddTestBioChip.
        Label("Text", Btn("TestButton", t, layer.AddTestBioChip).transform).text = "+90000000";
        Transform ex = Ui("Explain", t).transform;
        UIImplantExplain explain = ex.gameObject.AddComponent<UIImplantExplain>();
        // Each object is named after its field without the m_ prefix, e.g. m_effect1Text becomes
        // effect1Text.
        foreach (string f in new[] { "m_explainText", "m_effect1Text", "m_effect2Text", "m_effect3Text" }) Set(explain, f, Label(f.Substring(2), ex));
        GameObject pop = Ui("PopupImplantInfo", t);
        pop.SetActive(false);
        Transform p = pop.transform;
        UIPopupImplantInfo popup = pop.AddComponent<UIPopupImplantInfo>();
        popup.m_popupTitleText = Label("Title", p);
        Set(popup, "m_implantIcon", Picture("Icon", p));
        foreach (string f in new[] { "m_headContextText", "m_tailContextText", "m_implantNameText", "m_implantLevelText", "m_implantAbilityText" }) Set(popup, f, Label(f.Substring(2), p));
        Set(popup, "m_button", DoubleTextButton("Button", p, popup.OnButtonClicked));
        layer.popupImplantInfo = popup;
        return layer;
    }

    static void RegisterImplantPrefabs() {
        // The row is a 604-wide UI child of the prefab root, as wide as the table; the child, not
        // the root, is kept in s_implantCell.
        GameObject row = s_implantCell = Ui("UIImplantCell", EngineHost.CreatePrefab("UIImplantCell").transform, 0f, 0f, 604f, 150f);
        Transform r = row.transform;
        row.AddComponent<Image>();
        Picture("Icon", r);
        UIImplantCellData cell = row.AddComponent<UIImplantCellData>();
        cell.m_nameText = Label("Name", r);
        cell.m_levelText = Label("Level", r);
        cell.m_abilityText = Label("Ability", r);
        cell.m_levelUpButton = DoubleTextButton("LevelUpButton", r, cell.OnLevelUpButtonClick);
        cell.m_10LevelUpButton = DoubleTextButton("LevelUp10Button", r, cell.On10LevelUpButtonClick);
        cell.m_sellButton = LayerButton("SellButton", r, cell.OnSellImplantButtonClicked);
        // The spread effect sits on the single level-up button and starts hidden.
        UISpreadButton spread = cell.m_levelUpButton.gameObject.AddComponent<UISpreadButton>();
        spread.m_spreadObject = Picture("Spread", cell.m_levelUpButton.transform, Art("Spread")).gameObject;
        spread.m_spreadObject.SetActive(false);
        Set(cell, "m_uiSpreadButton", spread);
        // Two states refer to each other, None with 0 and LevelUp with 0.5, and UISpriteEffect is
        // attached to LevelUp.
        Animator effect = cell.m_implantLevelUpEffect = Picture("LevelUpEffect", r, Art("LevelUpEffect")).gameObject.AddComponent<Animator>();
        effect.AddState("None", 0f, "LevelUp");
        effect.AddState("LevelUp", 0.5f, "None");
        effect.AddBehaviour(new UISpriteEffect(), "LevelUp");
    }
}
