using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bottom bar: one button per layer (m_layerButtons follows LayerArray; empty slots stay null) and the crystal count.
/// </summary>
public class GNBController : MonoBehaviour {
    public UILayerButton[] m_layerButtons;
    public Text m_crystalText;

    private bool m_isButtonInteract = true;

    // Off while an awakening resets the save; the bar's texts then stay as they are.
    public bool EnableGNBUpdate { get; set; } = true;

    public bool IsButtonInteract {
        get { return m_isButtonInteract; }
        set {
            m_isButtonInteract = value;
            foreach (UILayerButton button in m_layerButtons) {
                if (button != null) {
                    button.SetButtonInteractable(value);
                }
            }
        }
    }

    private void Update() {
        if (EnableGNBUpdate) {
            m_crystalText.text = BlSingleton<GameSaveDataManager>.Instance.resource.crystal.Get().ToString();
        }
    }

    public void ChangeToGNBButtonImage(UILayerController.GNBLayer layer) {
        for (int i = 0; i < m_layerButtons.Length; i++) {
            if (m_layerButtons[i] != null) {
                m_layerButtons[i].SetButtonImage(i == (int)layer);
            }
        }
    }

    // Opens the layer, or closes it when it is the open one.
    public void OnLayerButtonClicked(int index) {
        if (m_isButtonInteract == false) {
            return;
        }
        BlSoundManager.Instance.Play(BlAudioSource.Type.Effect, "UI_button_touch(-3d).wav");
        UILayerController controller = BlSingleton<UILayerController>.Instance;
        bool isOpen = controller.CurrentLayer != null && controller.CurrentLayer == controller.LayerArray[index];
        controller.SetCurrentlayer(isOpen ? UILayerController.GNBLayer.None : (UILayerController.GNBLayer)index, null);
    }
}
