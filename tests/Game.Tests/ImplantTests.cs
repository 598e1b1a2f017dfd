/*
 * Drives the implant layer through its buttons. Seed writes an opened implant and its level
 * straight into the save. OpenLayer sets the bio chips, loads ScenePlay and opens the layer from
 * the GNB button. The tests then pull up new implants, level up rows, sell implants and leave and
 * re-enter the layer. Rows list opened implants newest first, 155 units apart, and a new row
 * slides in from above. Implant 21 sets the zombie wave count, and some tests confirm results in a
 * save read back by a fresh GameSaveDataManager.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ImplantTests : GameTest {
    const string L = "Canvas/UILayerController/Layers/ImplantLayer";
    static SaveImplant Imp { get { return BlSingleton<GameSaveDataManager>.Instance.gnb_implant; } }
    static Button B(string path) { return GameObject.Find(path).GetComponent<Button>(); }
    static UIImplantCellData Row(int i) { return GameObject.Find(L + "/Table").transform.GetChild(i).GetComponent<UIImplantCellData>(); }
    static int Waves { get { return TZSceneHelper.Scene().GetZombieHealthBarController().waveCount; } }

    static void Seed(int implant, int level = 1) {
        Imp.openImplant.Add(implant);
        Imp.openList[implant] = true;
        Imp.levelList[implant] = level;
    }

    static void OpenLayer(int chips = 0) {
        Imp.bioChip = chips;
        EngineHost.LoadScene("ScenePlay");
        Frames(2);
        EngineHost.Click(B("Canvas/UILayerController/GNB/ImplantButton"));
        Frames(10);
    }

    [Fact]
    public void PullUpOpensARandomImplantOnTopAtItsPrice() {
        OpenLayer();
        Button pull = B(L + "/PullUpButton");
        Assert.NotNull(GameObject.Find(L + "/Explain"));
        // With no chips the pull is refused and nothing opens.
        Assert.False(EngineHost.Click(pull));
        Assert.Empty(Imp.openImplant);

        // TestButton grants chips; the loop counts the balance down from 90000000.
        EngineHost.Click(B(L + "/TestButton"));
        Frames(1);
        int chips = 90000000;
        // The first three pulls cost 10, 15 and 20 chips.
        foreach (int price in new[] { 10, 15, 20 }) {
            Assert.True(EngineHost.Click(pull));
            // The pull stays disabled while the new row animates in.
            Assert.False(pull.interactable);
            chips -= price;
            Assert.Equal(chips, (int)Imp.bioChip);
            int newest = Imp.openImplant[Imp.openImplant.Count - 1];
            Assert.Equal(1, (int)Imp.levelList[newest]);
            // Names use string keys three digits wide, offset by 6, so implant 0 reads imp006.
            Assert.Contains(BlSingleton<StringDataTable>.Instance.Get(string.Format("imp{0:000}", newest + 6)), Row(0).m_nameText.text);
            Frames(1);
            // The new row starts above 400 and reaches 0 within 13 frames, and then the pull is
            // enabled again.
            Assert.True(Row(0).transform.localPosition.y > 400f);
            Frames(12);
            Assert.Equal(0f, Row(0).transform.localPosition.y);
            Assert.True(pull.interactable);
        }
        Assert.Equal(3, Imp.openImplant.Count);
        // The row below the top sits one spacing lower, at -155.
        Assert.Equal(-155f, Row(1).transform.localPosition.y);
        Assert.Equal(3, BlSingleton<StatisticsDataManager>.Instance.implantStatistics.acquiredImplant);
        // The explanatory text is gone once any implant is open.
        Assert.Null(GameObject.Find(L + "/Explain"));
    }

    [Fact]
    public void PriceFollowsTheOpenCountUpTo22AndTheWaveImplantReinitsWaves() {
        // With implants 0 to 20 open, only 21 is left, and it costs 615 as the 22nd pull.
        for (int i = 0; i < 21; ++i) Seed(i);
        OpenLayer(615);
        UIDoubleTextButton pull = GameObject.Find(L + "/PullUpButton").GetComponent<UIDoubleTextButton>();
        Assert.Contains(">615<", pull.ButtonText.text);
        Assert.True(EngineHost.Click(pull.m_button));
        Assert.Equal(22, Imp.openImplant.Count);
        Assert.Equal(0, (int)Imp.bioChip);
        // Opening implant 21 at level 1 sets the waves to 9.
        Assert.Equal(9, Waves);

        Imp.bioChip = 100000;
        Frames(20);
        // With all 22 open, the price reads 0 and the pull is refused even with chips.
        Assert.Contains(">0<", pull.ButtonText.text);
        Assert.False(EngineHost.Click(pull.m_button));
    }

    [Fact]
    public void ScrollIsKeptAcrossLeavingAndReopeningAndAwakenOpensFromTheMinimumTier() {
        for (int i = 0; i < 5; ++i) Seed(i);
        OpenLayer();
        // Scrolling to offset 2 puts row 0 at 2 × 155 = 310.
        GameObject.Find(L + "/Table").GetComponent<BlTable>().SetForceOffsetPosition(2);
        Frames(1);
        Assert.Equal(310f, Row(0).transform.localPosition.y);
        Button gnb = B("Canvas/UILayerController/GNB/ImplantButton");
        // A second press on the GNB button closes the layer, and a third reopens it with the
        // scroll kept.
        EngineHost.Click(gnb);
        Frames(10);
        Assert.Null(GameObject.Find(L));
        EngineHost.Click(gnb);
        Frames(10);
        Assert.Equal(310f, Row(0).transform.localPosition.y);
        Assert.Null(GameObject.Find(L + "/AwakenPanel"));
        UILayerButton awaken = GameObject.Find(L + "/AwakenButton").GetComponent<UILayerButton>();
        Assert.False(awaken.m_button.interactable);
        Assert.Contains("Unlocks at stage 10", awaken.ButtonText.text);

        // At tier 10 the awaken button is enabled within 15 frames. The panel it opens is still
        // there after the layer is closed and reopened.
        BlSingleton<GameSaveDataManager>.Instance.stage.currentTier = 10;
        Frames(15);
        EngineHost.Click(awaken.m_button);
        Frames(10);
        EngineHost.Click(gnb);
        Frames(10);
        EngineHost.Click(gnb);
        Frames(10);
        Assert.NotNull(GameObject.Find(L + "/AwakenPanel"));
    }

    [Fact]
    public void RowLevelsUpByOneAndTenClampedAtTheMaximum() {
        // Implant 0 is seeded last, so it is newest and becomes Row(0); implant 21 is Row(1).
        Seed(21);
        Seed(0);
        OpenLayer();
        UIImplantCellData row = Row(0);
        Frames(1);
        Assert.False(row.m_levelUpButton.m_button.interactable);
        Imp.bioChip = 1000;
        Frames(1);
        // At level 1 with 1000 chips, one level costs 5, and the ten-level button, capped at the
        // maximum level 10, costs 237 for nine levels.
        Assert.Contains(">5<", row.m_levelUpButton.ButtonText.text);
        Assert.Contains(">237<", row.m_10LevelUpButton.ButtonText.text);

        UISpreadButton spread = row.GetComponentInChildren<UISpreadButton>();
        // After a 16-frame hold the spread object is shown, and the next click is accepted but
        // leaves the level at 1.
        spread.OnPressDown();
        Frames(16);
        spread.OnPressUp();
        Assert.True(EngineHost.Click(row.m_levelUpButton.m_button));
        Assert.True(spread.m_spreadObject.activeSelf);
        Assert.Equal(1, (int)Imp.levelList[0]);

        // After a short press and release, the click raises the level to 2 for 5 chips, leaving
        // 1000 − 5 = 995 on the row and the BioChip label.
        spread.OnPressDown();
        spread.OnPressUp();
        EngineHost.Click(row.m_levelUpButton.m_button);
        Assert.Equal(2, (int)Imp.levelList[0]);
        Assert.Equal(995, (int)Imp.bioChip);
        Assert.Contains("Lv. 2", row.m_levelText.text);
        Assert.Contains(">995<", GameObject.Find(L + "/BioChip").GetComponent<Text>().text);
        Assert.True(row.m_implantLevelUpEffect.gameObject.activeSelf);
        Frames(20);
        Assert.False(row.m_implantLevelUpEffect.gameObject.activeSelf);

        // From level 2 the ten-level button stops at 10: eight levels cost 237 − 5 = 232.
        EngineHost.Click(row.m_10LevelUpButton.m_button);
        Frames(1);
        Assert.Equal(10, (int)Imp.levelList[0]);
        Assert.Equal(995 - 232, (int)Imp.bioChip);
        Assert.Contains(">0<", row.m_10LevelUpButton.ButtonText.text);
        Assert.False(row.m_levelUpButton.m_button.interactable);
        Assert.False(row.m_10LevelUpButton.m_button.interactable);
        // Nine level-ups are counted: one single and eight from the ten-level button.
        Assert.Equal(9, BlSingleton<StatisticsDataManager>.Instance.implantStatistics.implantLevelUpCount);

        // Implant 21 at level 2 gives 8 waves, one fewer than at level 1.
        EngineHost.Click(Row(1).m_levelUpButton.m_button);
        Assert.Equal(8, Waves);
    }

    [Fact]
    public void SellReturnsChipsForCrystalsAndIsRefusedWithoutThem() {
        // Implant 0 at level 3 is seeded before 5, so it sits in Row(1).
        Seed(0, 3);
        Seed(5);
        OpenLayer();
        GameObject popup = GameObject.Find(L + "/PopupImplantInfo");
        Assert.Null(popup);
        EngineHost.Click(Row(1).m_sellButton.m_button);
        Frames(10);
        popup = GameObject.Find(L + "/PopupImplantInfo");
        Assert.Equal(Row(1).m_nameText.text, GameObject.Find(L + "/PopupImplantInfo/implantNameText").GetComponent<Text>().text);
        // The popup offers 21 chips for 140 crystals. With no crystals the sell is refused, and
        // Escape closes the popup.
        Assert.Contains(">21<", GameObject.Find(L + "/PopupImplantInfo/tailContextText").GetComponent<Text>().text);
        Button sell = B(L + "/PopupImplantInfo/Button");
        Assert.Contains(">140<", sell.GetComponentInChildren<Text>().text);
        Assert.False(EngineHost.Click(sell));
        EngineHost.PressKey(KeyCode.Escape);
        Frames(10);
        Assert.False(popup.activeSelf);
        Assert.Equal(2, Imp.openImplant.Count);

        // 150 crystals cover the 140 price, leaving 10.
        BlSingleton<GameSaveDataManager>.Instance.resource.crystal.Add(150);
        EngineHost.Click(Row(1).m_sellButton.m_button);
        Frames(10);
        Assert.True(EngineHost.Click(sell));
        Frames(10);
        Assert.False(popup.activeSelf);
        // Selling removes the implant from the list, clears its flag and level, hides its row and
        // is saved.
        Assert.Equal(new[] { 5 }, Imp.openImplant.ToArray());
        Assert.False((bool)Imp.openList[0]);
        Assert.Equal(0, (int)Imp.levelList[0]);
        Assert.Equal(21, (int)Imp.bioChip);
        Assert.Equal(10, BlSingleton<GameSaveDataManager>.Instance.resource.crystal.Get());
        Assert.Equal(140, BlSingleton<StatisticsDataManager>.Instance.itemStatistics.usedCrystal);
        Assert.False(Row(1).gameObject.activeSelf);
        Assert.Equal(new[] { 5 }, new GameObject("reload").AddComponent<GameSaveDataManager>().gnb_implant.openImplant.ToArray());
    }
}
