/*
 * Pools dust effect objects under this object: a request reuses an inactive pooled object or
 * instantiates the "dust" resource, and a return deactivates it. The prefab is loaded once, on the
 * first request that finds nothing to reuse.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackgroundMemoryPoolManager : MonoBehaviour {
    private GameObject m_dustPrefab;
    private List<GameObject> m_dustPool = new List<GameObject>();

    public GameObject DustRequest() {
        // Destroyed objects compare equal to null in Unity, so they are pruned before the search
        // for an inactive one.
        m_dustPool.RemoveAll(dust => dust == null);
        GameObject dustObject = m_dustPool.Find(dust => dust.activeSelf == false);

        if (dustObject == null) {
            if (m_dustPrefab == null) {
                m_dustPrefab = Resources.Load("dust") as GameObject;
            }
            dustObject = Object.Instantiate(m_dustPrefab) as GameObject;
            dustObject.transform.SetParent(transform);
            m_dustPool.Add(dustObject);
        }

        dustObject.SetActive(true);
        return dustObject;
    }

    public void DustReturn(GameObject dust) {
        dust.SetActive(false);
        // A dust object not made here is deactivated and added to the pool, but it stays under its
        // own parent.
        if (m_dustPool.Contains(dust) == false) {
            m_dustPool.Add(dust);
        }
    }

    public void DustReturn() {
        m_dustPool.RemoveAll(dust => dust == null);
        foreach (GameObject dust in m_dustPool) {
            dust.SetActive(false);
        }
    }
}
