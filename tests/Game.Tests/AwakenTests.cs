/*
 * Exercises the awakening panel of the implant layer inside the running engine host. Open writes a
 * fixed save (tier, opened heroes and their weapon levels, one implant level, crystals, the abuse
 * flag), loads ScenePlay, switches to the implant layer and opens the panel. The tests then read
 * its labels and press its buttons. Shown strips rich-text tags so labels compare as plain
 * strings, while a few asserts keep the markup to check colour and size. After an awaken, the
 * tests check the save, the statistics and a save read back by a fresh manager.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AwakenTests : GameTest {
    static GameSaveDataManager Save => BlSingleton<GameSaveDataManager>.Instance;
    static StatisticsDataManager Stats => BlSingleton<StatisticsDataManager>.Instance;
    static UILayerController Layers => BlSingleton<UILayerController>.Instance;
    static SystemDataTableRecord Sys(SystemDataTableRecord.Type type) => BlSingleton<SystemDataTable>.Instance.Get(type);
    UIAwakenLayer panel;

    // Tier 12 (record 10: x4, +10), heroes 1-3 open at 60, 45, 20, ImplantAcquireAmount level 4 (0.2).
    void Open(int crystals, bool punished = false) {
        Save.stage.currentTier = 12;
        int[] levels = { 0, 60, 45, 20 };
        for (int i = 1; i < 4; ++i) { Save.gnb_heroes.gnb_heroes_opened[i] = true; Save.gnb_heroes.gnb_heroes_weaponLevel[i] = levels[i]; }
        int acquire = (int)GNBDataTableImplant.Category.ImplantAcquireAmount;
        Save.gnb_implant.openList[acquire] = true;
        Save.gnb_implant.levelList[acquire] = 4;
        Save.resource.crystal = new CrystalCurrency(crystals);
        Save.systemInfo.abusePunish = punished;
        EngineHost.LoadScene("ScenePlay");
        Frames(2);
        Layers.SetCurrentlayer(UILayerController.GNBLayer.Implant, null);
        Frames(1);
        // The panel sits under the fourth entry of the layer array and may be inactive, so the
        // search includes inactive children.
        panel = Layers.LayerArray[3].GetComponentInChildren<UIAwakenLayer>(true);
        Reopen();
    }

    /// <summary>
    /// Opening again re-reads the save and the system table, so the tests call this after changing
    /// a multiplier or the tier. The ten frames let the labels refresh.
    /// </summary>
    void Reopen() { panel.Open(); Frames(10); }
    T Get<T>(string path) => panel.transform.Find(path).GetComponent<T>();
    string[] Shown(params string[] paths) => paths.Select(p => Regex.Replace(Get<Text>(p).text, "<[^>]+>", "")).ToArray();
    /// <summary>
    /// Returns EngineHost.Click's result, which is false for a refused press (see the 299-crystal
    /// case), then lets ten frames run.
    /// </summary>
    bool Click(string button) { bool clicked = EngineHost.Click(Get<Button>(button)); Frames(10); return clicked; }

    [Fact]
    public void PanelShowsTheRewardFromTheTierRecordHeroesAndImplant() {
        Open(500);
        // hero 6 points x 4 / 3 = 8; stage 3 x 4 + 10 = 22; implant 30 x 0.2 = 6; next record 15: 10 + 30 + 8
        Assert.Equal(new[] { "8", "22", "6", "36", "36", "FREE", "72", "300", "Stage 15+: 48 bio chips", "500" },
            Shown("HeroBonus/Value", "StageBonus/Value", "ImplantBonus/Value", "TotalBonus/Value", "AwakenButton/Text", "AwakenButton/Title", "SuperAwakenButton/Text", "SuperAwakenButton/Title", "NextStage", "Crystal"));
        // An unpunished save shows string imp053 as the note, and a punished one shows abp004.
        Assert.Equal(BlSingleton<StringDataTable>.Instance.Get("imp053"), Shown("Note")[0]);
        Assert.True(Get<Button>("SuperAwakenButton").interactable);

        // An event multiplier: the boosted total in the line's colour, then the original struck through.
        Sys(SystemDataTableRecord.Type.BonusBiochipMultiply).value = 2;
        Reopen();
        Assert.Equal("<color=#FFCC33FF><size=28>72</size> </color><size=28>36</size>", Get<Text>("TotalBonus/Value").text);
        Assert.True(Get<UIStrikeLine>("TotalBonus/Value/StrikeLine").length > 0);
        Assert.Equal("144", Shown("SuperAwakenButton/Text")[0]);
        // From 5 digits on, only the boosted total.
        Sys(SystemDataTableRecord.Type.BonusBiochipMultiply).value = 1000;
        Reopen();
        // 36 × 1000 = 36000 has five digits, so only the boosted number and its trailing space
        // remain, and the strike line gets zero length.
        Assert.Equal("36000 ", Shown("TotalBonus/Value")[0]);
        Assert.Equal(0f, Get<UIStrikeLine>("TotalBonus/Value/StrikeLine").length);
        // The last tier range has no next stage.
        Save.stage.currentTier = 1000;
        Reopen();
        Assert.Equal(new[] { "", "500" }, Shown("NextStage", "Crystal"));
    }

    [Fact]
    public void NormalAwakenGrantsTheTotalRestartsTheRunAndSaves() {
        Open(500);
        // Assigns a plain GameObject as the offline enzyme UI so the test can see the awaken
        // deactivate it.
        GameObject offline = BlSingleton<OfflineController>.Instance.uiOfflineEnzyme = new GameObject("OfflineEnzyme");
        // A non-zero tier count shows that the awaken resets this statistic to 0.
        Stats.battleSceneStatistics.tierCount = 5;
        Assert.True(Click("AwakenButton"));

        // The normal awaken is free: chips go from 0 to 36, the tier goes back to 1, crystals stay
        // at 500, and one awaken and 36 acquired chips are counted.
        Assert.Equal(new[] { 36, 1, 500, 1, 36, 0 }, new int[] { Save.gnb_implant.bioChip, Save.stage.currentTier, Save.resource.crystal.Get(),
            Stats.implantStatistics.totalAwakenCount, Stats.implantStatistics.acquiredBiochip, Stats.battleSceneStatistics.tierCount });
        Assert.False(Save.gnb_heroes.gnb_heroes_opened[2]);
        Assert.Contains(EngineHost.SocialReports, r => r.Key == "ACHIEVEMENT_ID_FIRST_AWAKEN");
        Assert.False(offline.activeSelf);
        Assert.Null(Layers.CurrentLayer);
        Assert.False(TZSceneHelper.Scene().stopUpdate);
        Assert.True(Layers.GNBController.EnableGNBUpdate);
        // A fresh save manager reads the stored save, so these checks prove the awaken was saved,
        // with only hero slot 1 still opened.
        GameSaveDataManager reload = new GameObject("reload").AddComponent<GameSaveDataManager>();
        Assert.Equal(36, (int)reload.gnb_implant.bioChip);
        Assert.Equal(new[] { false, true, false, false, false, false }, reload.gnb_heroes.gnb_heroes_opened.Select(b => (bool)b));
        // Opened again, the implant layer does not bring back the panel with the spent reward.
        Layers.SetCurrentlayer(UILayerController.GNBLayer.Implant, null);
        Frames(10);
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void SuperAwakenTakesCrystalsAppliesTheWarpItemAndNeedsEnoughCrystals() {
        // Nine earlier awakens make this the tenth, which reports the ten-awakens achievement.
        Stats.implantStatistics.totalAwakenCount = 9;
        // With the warp item at tier 20, the super awaken restarts at tier 20, wave 1, instead of
        // tier 1. The item's mine level of 2 becomes the factory gold level.
        Save.gnb_itemShop.awakenWarpTier = 20;
        Open(500);
        Sys(SystemDataTableRecord.Type.Item_AwakenWarpMineLv).value = 2;
        Assert.True(Click("SuperAwakenButton"));

        // The super awaken pays double (72 chips) for 300 crystals, leaving 500 − 300 = 200, and
        // 300 is counted as used.
        Assert.Equal(new[] { 72, 200, 300, 20, 1, 2 }, new int[] { Save.gnb_implant.bioChip, Save.resource.crystal.Get(), Stats.itemStatistics.usedCrystal,
            Save.stage.currentTier, Save.stage.currentWave, Save.gnb_factory.gnb_factory_goldLevel });
        Assert.Contains(EngineHost.SocialReports, r => r.Key == "ACHIEVEMENT_ID_AWAKEN_TEN_TIMES");
        Assert.Equal(new[] { 0, 100, 80, 60, 40, 20 }, Save.gnb_heroes.gnb_heroes_weaponLevel.Select(l => (int)l));
        // 1e6 enzyme; 5e5 gold capped by the level-2 mine: 10000 x 1.5^2
        Assert.Equal(new[] { 1e6, 22500 }, new double[] { Save.resource.enzyme, Save.resource.gold });

        // 299 crystals is one short of 300. The press is refused, and calling the handler directly
        // changes nothing either: the chips keep the earlier 72 and the count stays at 10.
        Open(299);
        Assert.False(Click("SuperAwakenButton"));
        panel.OnSuperAwakenClicked();
        Assert.Equal(new[] { 72, 299, 10 }, new int[] { Save.gnb_implant.bioChip, Save.resource.crystal.Get(), Stats.implantStatistics.totalAwakenCount });
    }

    [Fact]
    public void PunishedSaveShowsZeroAndAwakensForNothingOnce() {
        Open(500, punished: true);
        Assert.Equal(new[] { "0", "0", "0", "0", "0" }, Shown("HeroBonus/Value", "StageBonus/Value", "ImplantBonus/Value", "TotalBonus/Value", "AwakenButton/Text"));
        Assert.Equal(BlSingleton<StringDataTable>.Instance.Get("abp004"), Shown("Note")[0]);
        // A punished save awakens for zero chips and clears the flag, so the penalty applies only
        // once.
        Click("AwakenButton");
        Assert.Equal(0, (int)Save.gnb_implant.bioChip);
        Assert.False(Save.systemInfo.abusePunish);
    }
}
