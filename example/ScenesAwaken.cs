// The awaken (rebirth) panel inside the implant layer: the reward lines, the normal and super buttons.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes {
    static UIAwakenLayer BuildAwakenPanel(Transform implantLayer) {
        // Left active: UIImplantLayer finds it among its active children on Awake, then hides it.
        GameObject go = Ui("AwakenPanel", implantLayer, 0f, 0f, 600f, 800f);
        // The panel wires each private serialized field by name through Set and returns its
        // UIAwakenLayer.
        Transform t = go.transform;
        // Each reward line is a 500 by 40 row under the panel, with a Title label at x -120 and a
        // Value label at x 150.
        UIDoubleText Line(string name, float y) {
            UIDoubleText line = Ui(name, t, 0f, y, 500f, 40f).AddComponent<UIDoubleText>();
            line.m_secondText = Label("Title", line.transform, -120f);
            line.m_text = Label("Value", line.transform, 150f);
            return line;
        }
        Picture("Background", t, Art("awaken_bg"));
        UIAwakenLayer panel = go.AddComponent<UIAwakenLayer>();
        Set(panel, "m_explainText", Label("Explain", t, 0f, 300f));
        Set(panel, "m_noteText", Label("Note", t, 0f, 240f));
        Set(panel, "m_heroBonusText", Line("HeroBonus", 160f));
        Set(panel, "m_stageBonusText", Line("StageBonus", 110f));
        Set(panel, "m_implantBonusText", Line("ImplantBonus", 60f));
        UIDoubleText total = Line("TotalBonus", 0f);
        Set(panel, "m_totalBonusText", total);
        // The strike line is a child of the total line's Value label, so it sits over that number;
        // its 4 by 4 art is tinted orange-yellow.
        Image strikeImage = Picture("StrikeLine", total.m_text.transform, Art("strike_line", 4f, 4f));
        strikeImage.color = new Color(1f, 0.8f, 0.2f);
        UIStrikeLine strike = strikeImage.gameObject.AddComponent<UIStrikeLine>();
        strike.m_lineImage = strikeImage;
        Set(panel, "m_eventStrikeLine", strike);
        UIDoubleTextButton super = DoubleTextButton("SuperAwakenButton", t, panel.OnSuperAwakenClicked);
        super.transform.localPosition = new Vector3(150f, -150f, 0f);
        Set(panel, "m_superAwakenButton", super);
        UIDoubleTextButton normal = DoubleTextButton("AwakenButton", t, panel.OnAwakenClicked);
        normal.transform.localPosition = new Vector3(-150f, -150f, 0f);
        // Only the normal button starts with a sprite, its AwakenButton_on art; the super button's
        // image has none until something sets it.
        normal.m_image.sprite = normal.m_enableSprite;
        Set(panel, "m_normalAwakenButton", normal);
        Set(panel, "m_nextStageBiochipText", Label("NextStage", t, 0f, -250f));
        Picture("CrystalIcon", t, Art("crystal_icon")).transform.localPosition = new Vector3(180f, 350f, 0f);
        Set(panel, "m_crystalText", Label("Crystal", t, 240f, 350f));
        // The layer's component is looked up at click time, so this works as long as
        // UIImplantLayer is on the implant layer by then.
        Btn("CloseButton", t, () => implantLayer.GetComponent<UIImplantLayer>().OnCloseAwakenLayer(), 270f, 380f);
        return panel;
    }
}
