// The ad plug-in's bridge (VigameSDK) with the diamond button, the banner, Tenjin, a localized image and the tips.
using UnityEngine;

public static partial class Scenes {
    static void BuildServices(Transform canvas, Transform gmb) {
        GameObject go = new GameObject("VigameSDK");
        VigameSDK sdk = go.AddComponent<VigameSDK>();
        // The diamond button lives under GMB, starts hidden, and its click calls GetDiamondWithAD
        // on this SDK object.
        sdk.diamondGO = Btn("DiamondButton", gmb, sdk.GetDiamondWithAD).gameObject;
        sdk.diamondGO.SetActive(false);
        go.AddComponent<BannerTest>();
        new GameObject("TenjinManager").AddComponent<TenjinManager>();
        GameObject image = Picture("LocalizeImage", canvas, Art("title")).gameObject;
        // The image is deactivated while LocalizeImage is added and given its path, then
        // reactivated so the component starts with imgPath already set.
        image.SetActive(false);
        image.AddComponent<LocalizeImage>().imgPath = "title";
        image.SetActive(true);
    }

    static void RegisterServicePrefabs() {
        // Each tip prefab is a single Text child named after the prefab.
        foreach (string name in new[] { "tip", "noadtip" }) {
            EngineHost.RegisterPrefab(name, Label(name, EngineHost.CreatePrefab(name).transform).gameObject);
        }
    }
}
