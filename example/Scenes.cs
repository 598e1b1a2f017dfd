// The scenes and prefabs that Unity's scene and prefab files would hold, built in code with the
// serialized fields and onClick listeners the scenes set. Each part of the play scene is in its own file.
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes {
    /// <summary>
    /// Scenes are registered as builders that run on load, while prefabs are built here at once;
    /// the prefab registrations also fill s_wall and s_implantCell, which BuildPlay reads, so this
    /// must run before ScenePlay is loaded.
    /// </summary>
    public static void Register() {
        EngineHost.RegisterScene("SceneIntro", BuildIntro);
        EngineHost.RegisterScene("ScenePlay", BuildPlay);
        // The notification tag is a UI child of the prefab root, and that child, carrying
        // UINotificationTag, is what gets registered.
        EngineHost.RegisterPrefab("UINotificationTag", Ui("UINotificationTag", EngineHost.CreatePrefab("UINotificationTag").transform).AddComponent<UINotificationTag>().gameObject);
        RegisterIntroPrefabs();
        RegisterBackgroundPrefabs();
        RegisterImplantPrefabs();
        RegisterShopPrefabs();
        RegisterServicePrefabs();
    }

    /// <summary>
    /// Order matters here: BuildShopLayer stores s_shop before BuildRemoveAdBanner reads it. Both
    /// five-slot arrays fill only slots 3 and 4.
    /// </summary>
    static void BuildPlay() {
        GameObject camera = new GameObject("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().orthographic = true;
        BuildBackground();
        GameObject scene = new GameObject("TZScene");
        scene.AddComponent<TZScene>();

        Transform canvas = Ui("Canvas", null).transform;
        Transform gmb = Ui("GMB", canvas).transform;
        gmb.gameObject.AddComponent<GMBController>();
        GameObject data = Ui("TZDataSaveManager", canvas);
        UI_DataController hearts = data.AddComponent<UI_DataController>();
        hearts.m_dataText = Label("Hearts", data.transform);
        // The save manager gets the hearts controller that sits on the same object.
        data.AddComponent<TZDataSaveManager>().dataController = hearts;
        Transform side = Ui("InfoSideController", canvas).transform;
        side.gameObject.AddComponent<InfoSideController>();

        GameObject controllerObject = Ui("UILayerController", canvas);
        Transform layers = Ui("Layers", controllerObject.transform).transform;
        UILayerController controller = controllerObject.AddComponent<UILayerController>();
        controller.m_loadingLayer = Ui("Loading", controllerObject.transform);
        controller.m_loadingLayer.SetActive(false);
        GNBController gnb = Ui("GNB", controllerObject.transform).AddComponent<GNBController>();
        gnb.m_crystalText = Label("Crystal", gnb.transform);
        gnb.m_layerButtons = new UILayerButton[5];
        // The index passed to OnLayerButtonClicked matches this button's slot here and its layer's
        // slot in m_layerArray.
        gnb.m_layerButtons[3] = LayerButton("ImplantButton", gnb.transform, () => gnb.OnLayerButtonClicked(3));
        gnb.m_layerButtons[4] = LayerButton("ShopButton", gnb.transform, () => gnb.OnLayerButtonClicked(4));
        controller.m_gnbController = gnb;
        controller.m_layerArray = new UILayer[5];
        controller.m_layerArray[3] = BuildImplantLayer(layers);
        controller.m_layerArray[4] = BuildShopLayer(layers);
        BuildRemoveAdBanner(side);
        BuildHeroBar(canvas);
        BuildServices(canvas, gmb);
    }

    // A UI object (RectTransform) under parent at (x, y), w x h.
    public static GameObject Ui(string name, Transform parent, float x = 0f, float y = 0f, float w = 100f, float h = 100f) {
        // SetParent with false keeps the local values, and the position is set after parenting so
        // x and y are relative to the parent; a null parent leaves a root object.
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent, false);
        RectTransform rect = (RectTransform)go.transform;
        rect.localPosition = new Vector3(x, y, 0f);
        rect.sizeDelta = new Vector2(w, h);
        return go;
    }

    /// <summary>
    /// A label is a 100 by 100 UI object with a Text component, placed at (x, y) in its parent.
    /// </summary>
    public static Text Label(string name, Transform parent, float x = 0f, float y = 0f) {
        return Ui(name, parent, x, y).AddComponent<Text>();
    }

    public static Image Picture(string name, Transform parent, Sprite sprite = null) {
        Image image = Ui(name, parent).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    // Unity's serializer sets the private [SerializeField] fields.
    static void Set(object o, string field, object v) { o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, v); }

    // Prefab buttons must take method groups of components inside the prefab, so Instantiate re-points them.
    public static Button Btn(string name, Transform parent, UnityAction onClick, float x = 0f, float y = 0f) {
        // The button's image is an Image on the same object; a null onClick adds no listener, so a
        // caller can attach one once its target component exists.
        GameObject go = Ui(name, parent, x, y);
        Button button = go.AddComponent<Button>();
        button.image = go.AddComponent<Image>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// The enable and disable sprites are named after the button, e.g. ShopButton_on and
    /// ShopButton_off.
    /// </summary>
    public static UILayerButton LayerButton(string name, Transform parent, UnityAction onClick) {
        Button button = Btn(name, parent, onClick);
        UILayerButton layerButton = button.gameObject.AddComponent<UILayerButton>();
        Fill(layerButton, button, name);
        return layerButton;
    }

    public static UIDoubleTextButton DoubleTextButton(string name, Transform parent, UnityAction onClick) {
        Button button = Btn(name, parent, onClick);
        UIDoubleTextButton doubleButton = button.gameObject.AddComponent<UIDoubleTextButton>();
        Fill(doubleButton, button, name);
        // Beside the Text label that Fill adds, a second label named Title holds the other text.
        doubleButton.m_secondText = Label("Title", button.transform);
        // The list holds four sprites, Images_0 to Images_3, and its m_image is then set to the
        // button's image instead of the list's own Picture.
        doubleButton.m_imageList = Images("Images", button.transform, 4);
        doubleButton.m_imageList.m_image = button.image;
        return doubleButton;
    }

    /// <summary>
    /// Fills the fields shared by both button kinds: the button, its image, a child Text label, and
    /// placeholder on and off sprites named from the button's name.
    /// </summary>
    static void Fill(UILayerButton layerButton, Button button, string name) {
        layerButton.m_button = button;
        layerButton.m_image = button.image;
        layerButton.m_buttonText = Label("Text", button.transform);
        layerButton.m_enableSprite = Art(name + "_on");
        layerButton.m_disableSprite = Art(name + "_off");
    }

    /// <summary>
    /// Adds a Picture holding the list, with count sprites named name_0 to name_(count-1); a count
    /// of 0 gives an empty array.
    /// </summary>
    public static UIImageList Images(string name, Transform parent, int count) {
        UIImageList list = Picture(name, parent).gameObject.AddComponent<UIImageList>();
        list.m_images = new Sprite[count];
        for (int i = 0; i < count; ++i) list.m_images[i] = Art(name + "_" + i);
        return list;
    }

    // Blank placeholder art that the host makes for sprites a scene holds.
    public static Sprite Art(string name, float w = 64f, float h = 64f) { return new Sprite(name, w, h); }
}
