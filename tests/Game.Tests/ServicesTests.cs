/*
 * Drives the game's ad, analytics, localization and patch-number code through the EngineHost
 * harness and checks the results it leaves behind. Most tests first load ScenePlay with Play, then
 * click UI buttons or call VigameSDK callbacks, and advance frames before asserting on crystals,
 * Time.timeScale, the UILayerController layers and tip objects. The tests share the
 * GameSaveDataManager and UILayerController singletons through the Crystals and Diamond helpers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServicesTests : GameTest {
    /// <summary>
    /// Reads the live crystal count from the save singleton, so each assertion sees the value at
    /// that moment.
    /// </summary>
    static int Crystals { get { return BlSingleton<GameSaveDataManager>.Instance.resource.crystal.Get(); } }
    static Button Diamond { get { return GameObject.Find("Canvas/GMB/DiamondButton").GetComponent<Button>(); } }

    /// <summary>
    /// One frame after the load lets the scene's startup code run before the test touches any
    /// object.
    /// </summary>
    static void Play() { EngineHost.LoadScene("ScenePlay"); Frames(1); }

    [Fact]
    public void AFinishedHomeAdOpensTheGemMarketWithTenCrystalsOnce() {
        Play();
        // A stand-alone object named like a cloned popup, together with PopupCount 1, lets the
        // test check that a finished ad hides open popups and resets the count to 0.
        GameObject popup = new GameObject("UIOneButtonPopup(Clone)");
        UILayerController controller = BlSingleton<UILayerController>.Instance;
        controller.PopupCount = 1;
        EngineHost.Click(Diamond);
        // Starting the ad pauses the game, so timeScale must stay 0 until the ad ends.
        Assert.Equal(0f, Time.timeScale);
        EngineHost.Click(Diamond); // the ad is open: only the tip
        Frames(3);
        Assert.Equal(10, Crystals);
        Assert.Equal(1f, Time.timeScale);
        // Slot 4 of LayerArray is the gem market layer the reward opens.
        Assert.Same(controller.LayerArray[4], controller.CurrentLayer);
        Assert.True(controller.CurrentLayer.gameObject.activeSelf);
        Assert.False(popup.activeSelf);
        Assert.Equal(0, controller.PopupCount);
        Assert.NotNull(GameObject.Find("Canvas/tip(Clone)"));

        EngineHost.Click(Diamond); // the ad fails: no reward, the game runs on
        // The fail callback must restore timeScale at once, and the 3 frames that follow must
        // still leave the earlier 10 crystals unchanged.
        VigameSDK.Instance.VigameAdFail();
        Assert.Equal(1f, Time.timeScale);
        Frames(3);
        Assert.Equal(10, Crystals);
    }

    [Fact]
    public void WithNoAdReadyTheTipRisesShrinksAndGoes() {
        Play();
        Button diamond = Diamond;
        // With no ad ready, the click only shows the failure tip and grants nothing.
        EngineHost.AdsAvailable = false;
        EngineHost.Click(diamond);
        Transform tip = GameObject.Find("Canvas/tip(Clone)").transform;
        Assert.Equal("加载失败\n请检查网络是否正常", tip.GetComponent<Text>().text);
        // After 15 frames the tip has risen to y 15 and shrunk to scale 0.775, and 16 more frames
        // (31 in all) are enough for it to be destroyed.
        Frames(15);
        Assert.Equal(15f, tip.localPosition.y, 3);
        Assert.Equal(0.775f, tip.localScale.x, 3);
        Frames(16);
        Assert.Null(GameObject.Find("Canvas/tip(Clone)"));
        Assert.Equal(0, Crystals);
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(BlSingleton<UILayerController>.Instance.CurrentLayer);
        // The diamond button ends up hidden, and no layer is opened.
        Assert.False(diamond.gameObject.activeSelf);
    }

    [Fact]
    public void TheAdEndRunsEachPendingRewardOnceAndAFailDropsThem() {
        Play();
        VigameSDK sdk = VigameSDK.Instance;
        // Each handler appends one letter, so the log records which callbacks ran and in what
        // order.
        string log = "";
        sdk.EnzymeBuff += m => log += "E"; sdk.EnzymeBuffFail += m => log += "e";
        sdk.DroneFail += m => log += "d"; sdk.LevelWin += m => log += "W";
        // SendMessage reaches VigameAdFail by name, and it must fire only the pending
        // EnzymeBuffFail ("e"), not DroneFail; the following finish then adds nothing because the
        // fail dropped what was pending.
        sdk.gameObject.SendMessage("VigameAdFail");
        sdk.VigameAdFinish();
        Assert.Equal("e", log);
        sdk.Drone += m => log += "D"; sdk.Login += m => log += "L";
        sdk.VigameAdFinish();
        sdk.VigameAdFinish();
        sdk.VigameAdFail();
        // "eLD" requires the Login handler to run before the Drone handler on the first finish,
        // and the second finish and the later fail to add nothing.
        Assert.Equal("eLD", log);
    }

    [Fact]
    public void TheBannerIsRetriedEveryThirtySecondsUntilOpen() {
        // Ads are unavailable while the scene starts, so the first banner attempt fails and the
        // retry path is what the test measures.
        EngineHost.AdsAvailable = false;
        Play();
        EngineHost.AdsAvailable = true;
        BannerTest banner = Object.FindObjectOfType<BannerTest>();
        // After 870 frames the banner is still closed, and by 930 frames it is open; 900 more
        // frames then stop the repeating invoke.
        Frames(29 * 30);
        Assert.False(VigameSDK.Instance.Open_Banner());
        Frames(60);
        Assert.True(VigameSDK.Instance.Open_Banner());
        Assert.True(banner.IsInvoking());
        Frames(30 * 30);
        Assert.False(banner.IsInvoking());
    }

    [Fact]
    public void TenjinConnectsAtStartAndOnReturnWithOneInstancePerKey() {
        AndroidTenjin tenjin = (AndroidTenjin)Tenjin.getInstance("YOUR_TENJIN_API_KEY");
        int connects = tenjin.ConnectCount;
        Play();
        // Pausing and resuming each raise ConnectCount by one.
        EngineHost.ApplicationPause(true);
        Assert.Equal(connects + 1, tenjin.ConnectCount);
        EngineHost.ApplicationPause(false);
        Assert.Equal(connects + 2, tenjin.ConnectCount);
        // The same key and secret return one shared instance, while key alone and key plus secret
        // give separate instances.
        Assert.Same(Tenjin.getInstance("k", "s"), Tenjin.getInstance("k", "s"));
        Assert.NotSame(Tenjin.getInstance("k"), Tenjin.getInstance("k", "s"));
    }

    [Fact]
    public void LocalizedImagesTakeTheChosenElseTheSystemLanguageElseEnglish() {
        Play();
        Image image = GameObject.Find("Canvas/LocalizeImage").GetComponent<Image>();
        SpriteRenderer data = new GameObject("data").AddComponent<SpriteRenderer>();
        LocalizeDataImage localize = data.gameObject.AddComponent<LocalizeDataImage>();
        // Each row holds the saved choice, the system language, the expected suffix and the
        // expected width. An empty choice falls to the system language (cn_s), and an unknown
        // choice ("Klingon") gives en even when the system language is ChineseTraditional.
        foreach (var (chosen, system, lang, width) in new[] { ("ChineseTraditional", SystemLanguage.ChineseSimplified, "cn_t", 130f),
            ("", SystemLanguage.ChineseSimplified, "cn_s", 120f), ("Klingon", SystemLanguage.ChineseTraditional, "en", 160f), ("", SystemLanguage.Japanese, "en", 160f) }) {
            PlayerPrefs.SetString("language", chosen);
            EngineHost.SystemLanguage = system;
            localize.imgDataPath = "title";
            // Toggling the object and the component re-runs their enable handlers, which reapply
            // the localized sprite.
            image.gameObject.SetActive(false); image.gameObject.SetActive(true);
            localize.enabled = false; localize.enabled = true;
            Assert.Equal("title_" + lang, image.sprite.name);
            Assert.Equal(width, image.rectTransform.sizeDelta.x);
            Assert.Equal("title_" + lang, data.sprite.name);
        }
        // With a path that has no images, the sprite still reads title_en.
        localize.imgDataPath = "missing";
        localize.enabled = false; localize.enabled = true;
        Assert.Equal("title_en", data.sprite.name);
    }

    [Fact]
    public void PatchNumberIsTheSavedOneElseTheEmbeddedOne() {
        // With nothing saved, the version is built from the embedded number 18; a saved patchtable
        // of 21 replaces it.
        Assert.Equal("embeded_patch_18", PatchInfo.AppliedPatchVersion);
        PlayerPrefs.SetInt("patchtable", 21);
        Assert.Equal(21, PatchInfo.PatchNumber);
        Assert.Equal("embeded_patch_21", PatchInfo.AppliedPatchVersion);
        // AdjustPatchString drops all whitespace and lower-cases, so " A\tB\nc \n" becomes "abc".
        Assert.Equal("abc", MKUtils.AdjustPatchString(" A\tB\nc \n"));
    }
}
