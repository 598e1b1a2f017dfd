/*
 * Exercises the in-app shop from button click to granted goods, through the IAPHelper purchase
 * path, the remove-ad purchase and the timed auto-tap item. OpenShop seeds crystals and slot-7
 * tickets before loading ScenePlay, then opens the shop so Row can find the table buttons.
 * Purchases are steered by UnityPurchasing.StandInPays. Reflection reaches IAPHelper's private
 * static instance and store controller, so each test starts with no cached helper and a test can
 * resend an old receipt.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest {
    static GameSaveDataManager Save { get { return BlSingleton<GameSaveDataManager>.Instance; } }
    static GameObject Loading { get { return BlSingleton<UILayerController>.Instance.m_loadingLayer; } }

    /// <summary>
    /// xUnit builds a new class instance per test, so this nulls the private static iapInstance
    /// before every test.
    /// </summary>
    public ShopTests() { typeof(IAPHelper).GetField("iapInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null); }

    // Row 0 is the auto-tap item; rows 1-9 the gems by order (2 = 60 crystals, 8 = remove-ad).
    static Button Row(int i) { return GameObject.Find("Canvas/UILayerController/Layers/ItemShop/Table").transform.GetChild(i).GetComponentInChildren<Button>(); }

    static void OpenShop(int crystals = 0, int tickets = 0) {
        Save.resource.crystal = new CrystalCurrency(crystals);
        // Slot 7 of the ticket array is the one the auto-tap item spends; it is set before the
        // scene loads.
        Save.gnb_itemShop.freeTicket.tickets[7] = tickets;
        EngineHost.LoadScene("ScenePlay");
        Frames(2);
        EngineHost.Click(GameObject.Find("Canvas/UILayerController/GNB/ShopButton").GetComponent<Button>());
        Frames(10);
    }

    [Fact]
    public void PaidPurchaseThroughARowGrantsItsCrystals() {
        OpenShop();
        UnityPurchasing.StandInPays = true;
        EngineHost.Click(Row(2));
        // The loading layer is up while the purchase is pending and is hidden 2 frames later, when
        // 60 crystals, a total cost of 6 and playerState 2 are recorded.
        Assert.True(Loading.activeSelf);
        Frames(2);
        Assert.False(Loading.activeSelf);
        Assert.Equal(60, Save.resource.crystal.Get());
        Assert.Equal(6, Save.systemInfo.totalCost);
        Assert.Equal(2, BlSingleton<StatisticsDataManager>.Instance.npcInfoStatistics.playerState);
        Assert.Contains("com.alnodex.zombie.diamond6", AppsFlyer.TrackedEvents[AppsFlyer.TrackedEvents.Count - 1]);

        // The store hands the same receipt in again: refused, nothing more granted.
        Product product = ((IStoreController)typeof(IAPHelper).GetField("controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(IAPHelper.Instance)).products.WithID("diamond6");
        UnityPurchasing.StandInPays = false;
        EngineHost.Click(Row(2));
        // PurchaseEventArgs has only a non-public constructor, so it is built by reflection around
        // the already paid product.
        IAPHelper.Instance.ProcessPurchase((PurchaseEventArgs)System.Activator.CreateInstance(typeof(PurchaseEventArgs), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { product }, null));
        Assert.False(Loading.activeSelf);
        Frames(2);
        Assert.Equal(60, Save.resource.crystal.Get());
    }

    [Fact]
    public void PurchasesBeforeInitInProgressOrUnknownFail() {
        List<string> answers = new List<string>();
        IAPHelper.iapEventHandler handler = (s, e) => answers.Add(e.result + " " + e.eventCode + " " + e.eventMsg);
        // Called before any frame has run, so the helper is not yet initialized and reports
        // failure.
        IAPHelper.Instance.purchaseItem("com.alnodex.zombie.diamond1", handler);
        Frames(1);
        IAPHelper.Instance.purchaseItem("com.alnodex.zombie.unknown", handler);
        IAPHelper.Instance.purchaseItem("com.alnodex.zombie.diamond1", handler);
        // The unknown id fails at once; diamond1 starts, so diamond6 is refused as in progress.
        // Diamond1 then ends as UserCancelled with result True, after the other two answers.
        IAPHelper.Instance.purchaseItem("com.alnodex.zombie.diamond6", handler);
        Frames(1);
        Assert.Equal(new[] { "False IAP_FAILED initialization is  not finish", "False IAP_FAILED can't find com.alnodex.zombie.unknown,please check id list",
            "False IAP_FAILED another purchase is in progress", "True IAP_FAILED UserCancelled" }, answers);
    }

    [Fact]
    public void RemoveAdHidesTheBannerForGood() {
        EngineHost.LoadScene("ScenePlay");
        Frames(2);
        UnityPurchasing.StandInPays = true;
        EngineHost.Click(GameObject.Find("Canvas/InfoSideController/RemoveAD").GetComponent<Button>());
        Frames(10);
        // The side button opens layer 4 with the table scrolled (positive y) so row 8 is in view.
        Assert.True(BlSingleton<UILayerController>.Instance.LayerArray[4].gameObject.activeSelf);
        Assert.True(Row(0).transform.parent.localPosition.y > 0f);
        EngineHost.Click(Row(8));
        Frames(2);
        Assert.True(Save.systemInfo.hasPayForRemoveAd);
        Assert.Null(GameObject.Find("Canvas/InfoSideController/RemoveAD"));
        // Removing ads grants no crystals, so the count stays 0.
        Assert.Equal(0, Save.resource.crystal.Get());
        EngineHost.Click(Row(8));
        // A second click on row 8 after the purchase does not show the loading layer.
        Assert.False(Loading.activeSelf);
        // Reloading the scene checks that the paid flag still keeps the button away.
        EngineHost.LoadScene("ScenePlay");
        Frames(2);
        Assert.Null(GameObject.Find("Canvas/InfoSideController/RemoveAD"));
    }

    [Fact]
    public void AutoTapWithCrystalsRunsItsDurationAndIsRefusedMeanwhile() {
        OpenShop(250);
        EngineHost.Click(Row(0));
        Frames(1);
        // Click returns false while the item runs, and the first use has taken 100 of the 250
        // crystals.
        Assert.False(EngineHost.Click(Row(0)));
        Assert.Equal(150, Save.resource.crystal.Get());
        Frames(10);
        Assert.True(BlSingletonMonoBehaviourObject<HeroSkillEffectBoard>.Instance.Exists(HeroSkill.Type.Item_AutoTapping));
        Assert.Equal(100, BlSingleton<StatisticsDataManager>.Instance.itemStatistics.usedCrystal);
        EngineHost.Click(GameObject.Find("Canvas/UILayerController/GNB/ShopButton").GetComponent<Button>());
        Frames(10);
        // While the item runs, the row's label reads "0".
        Assert.Equal("0", Text(Row(0)));
        Assert.False(EngineHost.Click(Row(0)));
        // One 300-second frame outlasts the item, after which a new use succeeds and takes 100
        // more (150 to 50).
        EngineHost.RunFrame(300f);
        Frames(1);
        Assert.True(EngineHost.Click(Row(0)));
        Assert.Equal(50, Save.resource.crystal.Get());
    }

    [Fact]
    public void AutoTapTakesATicketBeforeHeartsInTheHeartShop() {
        OpenShop(0, 1);
        // Shop 1 prices the item in hearts (resource.data), here 25000.
        TZDataSaveManager.Instance.shopID = 1;
        Save.resource.data = 25000;
        Frames(1);
        Assert.Equal("Ticket x 1", Text(Row(0)));
        EngineHost.Click(Row(0));
        Assert.Equal(0, Save.gnb_itemShop.freeTicket.GetTicketCount(7));
        // The ticket is spent first, so hearts stay 25000.
        Assert.Equal(25000d, Save.resource.data);
        Frames(10);
        EngineHost.RunFrame(300f);
        EngineHost.Click(GameObject.Find("Canvas/UILayerController/GNB/ShopButton").GetComponent<Button>());
        Frames(10);
        // With no tickets left, the row shows the heart price, and a use spends all 25000 hearts.
        Assert.Equal("25000", Text(Row(0)));
        EngineHost.Click(Row(0));
        Assert.Equal("0", GameObject.Find("Canvas/TZDataSaveManager/Hearts").GetComponent<Text>().text);
    }

    /// <summary>
    /// Strips the size tags so assertions compare plain label text.
    /// </summary>
    static string Text(Button button) { return button.GetComponent<UIDoubleTextButton>().ButtonText.text.Replace("<size=24>", "").Replace("</size>", ""); }
}
