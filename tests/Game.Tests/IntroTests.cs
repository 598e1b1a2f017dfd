/*
 * Runs the intro scene: Launch loads SceneIntro and steps one frame, and OnIntro tells whether the
 * intro canvas is still up. One test compares taps on the first run with taps on a later start.
 * The other edits an obscured save value to trigger cheat detection and its quit popup.
 */
using CodeStage.AntiCheat.Detectors;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IntroTests : GameTest {
    static bool OnIntro() { return GameObject.Find("Canvas/Intro") != null; }

    static void Launch() {
        EngineHost.LoadScene("SceneIntro");
        Frames(1);
    }

    [Fact]
    public void FirstRunIgnoresTapsThenLoadsAtIntroEndAndTheNextStartSkipsOnATap() {
        Launch();
        EngineHost.PressMouse();
        Frames(2);
        Assert.True(OnIntro());
        // Waits the intro length at 30 frames per unit plus two. The earlier tap was ignored, and
        // the play scene is now up with a tier count of 1.
        Frames((int)(Scenes.IntroLength * 30) + 2);
        Assert.False(OnIntro());
        Assert.NotNull(GameObject.Find("Canvas/GMB"));
        Assert.Null(GameObject.Find("UIInGameLoading"));
        Assert.Equal(1, BlSingleton<StatisticsDataManager>.Instance.battleSceneStatistics.tierCount);

        Assert.Empty(EngineHost.Errors);
        // GAME_DATA_PATH is left as the constructor set it, so this launch uses the first run's
        // save folder. Counting ScenePlay loads shows that three taps skip the intro and load the
        // scene exactly once.
        EngineHost.Reset();
        Scenes.Register();
        int loads = 0;
        EngineHost.RegisterScene("ScenePlay", () => ++loads);
        Launch();
        for (int i = 0; i < 3; ++i) {
            EngineHost.PressMouse();
            Frames(1);
        }
        Assert.False(OnIntro());
        Assert.Equal(1, loads);
    }

    [Fact]
    public void AMemoryEditInPlayShowsTheWarningWhoseButtonQuits() {
        Launch();
        Frames((int)(Scenes.IntroLength * 30) + 2);
        GameSaveDataManager save = BlSingleton<GameSaveDataManager>.Instance;
        // The edited tier brings up the warning at the next implant-layer click. The quit is
        // requested only when OK is pressed.
        ObscuredCheatingDetector.SimulateMemoryEdit(ref save.stage.currentTier, 50);
        EngineHost.Click(GameObject.Find("Canvas/UILayerController/GNB/ImplantButton").GetComponent<Button>());
        Frames(10);
        Assert.Equal("Canvas/UIOneButtonPopup(Clone)/Title: Warning\nCanvas/UIOneButtonPopup(Clone)/Message: Cheating was detected. The game will close.\n"
            + "Canvas/UIOneButtonPopup(Clone)/Button/Text: OK\n", Program.Show("Canvas/UIOneButtonPopup(Clone)"));
        Assert.False(EngineHost.QuitRequested);
        Assert.True(EngineHost.Click(GameObject.Find("Canvas/UIOneButtonPopup(Clone)/Button").GetComponent<Button>()));
        Assert.True(EngineHost.QuitRequested);
    }
}
