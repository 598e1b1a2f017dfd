// The hero tab bar: five tabs (Jason..Larry), the selection frame and the unlock glow.
using UnityEngine;

public static partial class Scenes {
    static void BuildHeroBar(Transform canvas) {
        GameObject bar = Ui("HeroBar", canvas, 0f, -400f, 500f, 100f);
        // The bar stays inactive until all five tabs and the controller's fields are wired.
        bar.SetActive(false);
        UIHeroSelectController controller = bar.AddComponent<UIHeroSelectController>();
        UIHeroSelectTap[] taps = new UIHeroSelectTap[5];
        for (int i = 0; i < 5; ++i) {
            // Tab i gets Identifier i + 1, so the five tabs take values 1 to 5 and are named after
            // them.
            HeroScriptData.Identifier hero = (HeroScriptData.Identifier)(i + 1);
            GameObject tab = Ui(hero.ToString(), bar.transform, i * 100f - 200f);
            taps[i] = tab.AddComponent<UIHeroSelectTap>();
            // hero is declared inside the loop, so each button's lambda keeps its own hero rather
            // than the last one.
            Set(taps[i], "m_selectButton", LayerButton("Button", tab.transform, () => controller.SetSelectImage(hero)));
            Set(taps[i], "m_levelText", Label("Level", tab.transform, 0f, -40f));
            UIImageList icon = Images("Lock", tab.transform, 2);
            icon.image.sprite = icon.m_images[0];
            Set(taps[i], "m_unlockImage", icon);
        }
        Set(controller, "m_heroSelectTaps", taps);
        controller.selectImage = Picture("Select", bar.transform, Art("hero_select"));
        // The selection frame starts on the first tab, offset 7 up.
        taps[0].SetSelectImage(controller.selectImage, new Vector3(0f, 7f, 0f));
        controller.unlockGlowImage = Picture("Glow", bar.transform, Art("hero_glow"));
        controller.unlockGlowImage.gameObject.SetActive(false);
        bar.SetActive(true);
    }
}
