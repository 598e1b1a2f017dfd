// The launch scene "SceneIntro" (intro animation, UIAwakenScene) and the anti-cheat warning popup prefab.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes {
    /// <summary>
    /// Length given to the Intro animation state below.
    /// </summary>
    public const float IntroLength = 4f;

    /// <summary>
    /// The scene is one Intro object under its own Canvas, with the animator and UIAwakenScene side
    /// by side; Finish State gets length 0 and no following state name.
    /// </summary>
    static void BuildIntro() {
        GameObject intro = Ui("Intro", Ui("Canvas", null).transform);
        Animator animator = intro.AddComponent<Animator>();
        animator.AddState("Intro", IntroLength, "Finish State");
        animator.AddState("Finish State", 0f, null);
        intro.AddComponent<UIAwakenScene>();
    }

    static void RegisterIntroPrefabs() {
        GameObject prefab = EngineHost.CreatePrefab("UIOneButtonPopup");
        Text title = Label("Title", prefab.transform, 0f, 60f), message = Label("Message", prefab.transform);
        // The button is made without a listener because the popup component does not exist yet;
        // its OnButtonClicked is attached once it does.
        Button button = Btn("Button", prefab.transform, null, 0f, -60f);
        Text buttonText = Label("Text", button.transform);
        UIPopupOneButton popup = prefab.AddComponent<UIPopupOneButton>();
        popup.m_popupTitleText = title;
        popup.m_messageText = message;
        popup.m_buttonText = buttonText;
        button.onClick.AddListener(popup.OnButtonClicked);
        EngineHost.RegisterPrefab("UIOneButtonPopup", prefab);
    }
}
