/*
 * Lazy accessor for one component of type T: a read that finds no live instance uses one already
 * in the scene or, if none exists, creates one that survives scene loads.
 */
using UnityEngine;

public class BlSingleton<T> : MonoBehaviour where T : MonoBehaviour {
    private static T m_instance;

    public static T Instance {
        get {
            if (m_instance == null) {
                m_instance = FindObjectOfType<T>();
                if (m_instance == null) {
                    GameObject singletonObject = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(singletonObject);
                    m_instance = singletonObject.AddComponent<T>();
                }
            }
            return m_instance;
        }
    }
}
