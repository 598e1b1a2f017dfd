using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The side list of info banners (Canvas/InfoSideController): each added banner goes below the last, m_spacing apart.
/// </summary>
public class InfoSideController : MonoBehaviour {
    public float m_spacing = 100f;

    private List<GameObject> m_banners = new List<GameObject>();

    // The scene's banners join the list themselves (the remove-ad one only before its purchase).
    private void Start() {
        foreach (UISideInfoRemoveAd banner in GetComponentsInChildren<UISideInfoRemoveAd>(true)) {
            banner.CreateUIRemoveAD();
        }
    }

    public void Add(GameObject go) {
        if (m_banners.Contains(go)) {
            return;
        }
        m_banners.Add(go);
        go.transform.SetParent(transform, false);
        go.transform.localPosition = new Vector3(0f, -m_spacing * (m_banners.Count - 1), 0f);
        go.SetActive(true);
    }
}
