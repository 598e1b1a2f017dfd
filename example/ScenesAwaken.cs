// The awaken panel (a child of the implant layer).
using UnityEngine;

public static partial class Scenes {
    static UIAwakenLayer BuildAwakenPanel(Transform implantLayer) {
        GameObject panel = Ui("AwakenPanel", implantLayer);
        panel.SetActive(false);
        return panel.AddComponent<UIAwakenLayer>();
    }
}
