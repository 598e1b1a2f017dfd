using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps one GNB layer open at a time; a layer's state is written to its own stream when it closes and read back when it opens again.
/// </summary>
public class UILayerController : MonoBehaviour {
    // LayerArray index of each layer; slots 0-2 hold screens outside these files.
    public enum GNBLayer { None = -1, Implant = 3, ItemShop = 4 }

    public UILayer[] m_layerArray;
    public GNBController m_gnbController;
    public GameObject m_loadingLayer;

    private GNBLayer m_currentLayer = GNBLayer.None;
    private int m_popupCount;
    private Dictionary<GNBLayer, BlMemoryStream> m_layerStreams = new Dictionary<GNBLayer, BlMemoryStream>();

    public UILayer[] LayerArray { get { return m_layerArray; } }
    public GNBController GNBController { get { return m_gnbController; } }
    public UILayer CurrentLayer { get { return m_currentLayer == GNBLayer.None ? null : m_layerArray[(int)m_currentLayer]; } }
    public int PopupCount { get { return m_popupCount; } set { m_popupCount = Mathf.Max(0, value); } }

    public void ShowLoadingLayer() { m_loadingLayer.SetActive(true); }
    public void HideLoadingLayer() { m_loadingLayer.SetActive(false); }

    public void SetCurrentlayer(GNBLayer layer, object param) {
        UILayer current = CurrentLayer;
        if (current != null) {
            BlMemoryStream stream = new BlMemoryStream();
            current.OnLevelExit(stream);
            m_layerStreams[m_currentLayer] = stream;
            current.Close();
        }
        MarkLayer(layer);
        if (layer == GNBLayer.None) {
            return;
        }
        UILayer next = m_layerArray[(int)layer];
        next.Open();
        // Only a layer that has been left before has a stream to read.
        BlMemoryStream saved;
        if (m_layerStreams.TryGetValue(layer, out saved)) {
            saved.SeekToBegin();
            next.OnLevelEnter(saved);
        }
    }

    private void Update() {
        // A layer can close itself (an item used in the shop); then no layer is current.
        UILayer current = CurrentLayer;
        if (current != null && current.gameObject.activeSelf == false) {
            MarkLayer(GNBLayer.None);
        }
    }

    private void MarkLayer(GNBLayer layer) {
        m_currentLayer = layer;
        if (m_gnbController != null) {
            m_gnbController.ChangeToGNBButtonImage(layer);
        }
    }
}
