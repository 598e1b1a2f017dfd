/*
 * Holds the registered objects and one update flag that they read every frame; changing the flag
 * calls each object's pause or resume hook.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlMonoBehaviourObjectManager : MonoBehaviour {
    private List<BlMonoBehaviourObject> m_objectList = new List<BlMonoBehaviourObject>();
    private bool m_updateValid = true;

    internal bool IsUpdateValid { get { return m_updateValid; } }

    internal void Add(BlMonoBehaviourObject monoBehaviourObject) { m_objectList.Add(monoBehaviourObject); }

    internal void Remove(BlMonoBehaviourObject monoBehaviourObject) { m_objectList.Remove(monoBehaviourObject); }

    public void UpdateValid(bool valid) {
        // A repeated call with the same value returns here, so the hooks fire once per change.
        if (m_updateValid == valid) {
            return;
        }
        m_updateValid = valid;
        foreach (BlMonoBehaviourObject monoBehaviourObject in m_objectList.ToArray()) {
            monoBehaviourObject.ChangeUpdateValid(valid);
        }
    }
}
