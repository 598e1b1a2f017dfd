/*
 * Checks the hero bar under Canvas/HeroBar. Load marks heroes 1 to n as opened, sets Jason's
 * weapon level (slot 1) and the enzyme, loads ScenePlay and returns the bar. Each tab has Level,
 * Button and Lock children. A locked tab's Lock sprite is Lock_1 when that hero can be unlocked
 * and Lock_0 when it cannot. The bar moves one glow image and one select image between the tab
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeroTests : GameTest {
    static GameSaveDataManager Save { get { return BlSingleton<GameSaveDataManager>.Instance; } }
    static Transform Tab(string hero) { return GameObject.Find("Canvas/HeroBar/" + hero).transform; }
    static string Icon(string hero) { return Tab(hero).Find("Lock").GetComponent<Image>().sprite.name; }

    static UIHeroSelectController Load(int jasonLevel, double enzyme, int open) {
        for (int i = 1; i <= open; ++i) Save.gnb_heroes.gnb_heroes_opened[i] = true;
        Save.gnb_heroes.gnb_heroes_weaponLevel[1] = jasonLevel;
        Save.resource.enzyme = enzyme;
        EngineHost.LoadScene("ScenePlay");
        Frames(2);
        return Object.FindObjectOfType<UIHeroSelectController>();
    }

    /// <summary>
    /// The tests expect the bar to re-read the save when it is enabled again, so changes to enzyme,
    /// levels or opened heroes are checked only after this.
    /// </summary>
    static void Recheck(UIHeroSelectController bar) { bar.gameObject.SetActive(false); bar.gameObject.SetActive(true); }

    [Fact]
    public void NewGameShowsJasonOpenAndAmyLockedAndTabsSelect() {
        UIHeroSelectController bar = Load(1, 10, 1);
        Assert.Equal("<size=28>Lv. <color=#1396E6FF>1</color></size>", Tab("Jason").Find("Level").GetComponent<Text>().text);
        Assert.False(Tab("Amy").Find("Level").gameObject.activeSelf);
        // A locked tab hides its level and lowers its button to -35.
        Assert.Equal(-35f, Tab("Amy").Find("Button").localPosition.y);
        Assert.True(Tab("Amy").Find("Lock").gameObject.activeSelf);
        Assert.False(Tab("Jason").Find("Lock").gameObject.activeSelf);
        Assert.Equal("Lock_0", Icon("Amy"));
        Assert.False(bar.unlockGlowImage.gameObject.activeSelf);

        // Selecting a tab reparents the select image to that tab's button at height 7.
        EngineHost.Click(Tab("Kurt").Find("Button").GetComponent<Button>());
        Assert.Same(Tab("Kurt").Find("Button"), bar.selectImage.transform.parent);
        Assert.Equal(7f, bar.selectImage.transform.localPosition.y);
    }

    [Fact]
    public void CandidateIsReadyOnlyAboveItsPriceAtJasonsLevelSelectingItHidesTheGlowAndAllOpenHasNone() {
        // With Jason at level 10 and 1001 enzyme, Amy, the first locked hero, is ready and the
        // glow sits on her button.
        UIHeroSelectController bar = Load(10, 1001, 1);
        Assert.Equal("Lock_1", Icon("Amy"));
        Assert.True(bar.unlockGlowImage.gameObject.activeSelf);
        Assert.Same(Tab("Amy").Find("Button"), bar.unlockGlowImage.transform.parent);

        // Exactly 1000 enzyme is not enough, so the price must be exceeded, not just reached.
        Save.resource.enzyme = 1000;
        Recheck(bar);
        Assert.Equal("Lock_0", Icon("Amy"));
        Assert.False(bar.unlockGlowImage.gameObject.activeSelf);

        Save.resource.enzyme = 1001;
        // Enough enzyme with Jason at level 9 is still not ready, so both the level and the enzyme
        // condition must hold.
        Save.gnb_heroes.gnb_heroes_weaponLevel[1] = 9;
        Recheck(bar);
        Assert.Equal("Lock_0", Icon("Amy"));

        Save.gnb_heroes.gnb_heroes_weaponLevel[1] = 10;
        Recheck(bar);
        // Selecting the ready hero hides the glow.
        EngineHost.Click(Tab("Amy").Find("Button").GetComponent<Button>());
        Assert.False(bar.unlockGlowImage.gameObject.activeSelf);

        EngineHost.Click(Tab("Jason").Find("Button").GetComponent<Button>());
        Recheck(bar);
        // With all five heroes opened there is no candidate, so no glow shows, and every tab shows
        // its level and no lock.
        for (int i = 2; i <= 5; ++i) Save.gnb_heroes.gnb_heroes_opened[i] = true;
        Recheck(bar);
        Assert.False(bar.unlockGlowImage.gameObject.activeSelf);
        foreach (string hero in new[] { "Jason", "Amy", "Kurt", "Ed", "Larry" }) {
            Assert.True(Tab(hero).Find("Level").gameObject.activeSelf);
            Assert.False(Tab(hero).Find("Lock").gameObject.activeSelf);
        }
    }

    [Fact]
    public void EachTabTakesOneBadgeFromThePoolAndReturnsIt() {
        UIHeroSelectController bar = Load(1, 0, 1);
        // A second attach to the same tab takes no extra badge. After the detach, Amy's tab gets
        // the same instance back from the pool, active again.
        bar.AttachNotificationTag(HeroScriptData.Identifier.Jason);
        bar.AttachNotificationTag(HeroScriptData.Identifier.Jason);
        UINotificationTag tag = Tab("Jason").GetComponentInChildren<UINotificationTag>();
        Assert.Single(Object.FindObjectsOfType<UINotificationTag>());
        bar.DetachNotificationTag(HeroScriptData.Identifier.Jason);
        bar.AttachNotificationTag(HeroScriptData.Identifier.Amy);
        Frames(10);
        Assert.Same(tag, Tab("Amy").GetComponentInChildren<UINotificationTag>());
        Assert.True(tag.gameObject.activeSelf);
    }
}
