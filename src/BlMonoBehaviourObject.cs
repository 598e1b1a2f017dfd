/*
 * Base for scene objects that register with the shared BlMonoBehaviourObjectManager on Awake and
 * leave it when destroyed. Unity's messages stay private here and forward to virtual On* hooks.
 * OnUpdate runs only while the manager's update flag is on.
 */
using UnityEngine;

public abstract class BlMonoBehaviourObject : MonoBehaviour {
    private BlMonoBehaviourObjectManager m_manager;

    private void Awake() {
        RegisterObject();
        OnAwake();
    }

    private void Start() {
        OnStart();
    }

    private void Update() {
        if (UpdateValid()) {
            OnUpdate();
        }
    }

    private void OnDestroy() {
        // m_manager is set only in RegisterObject, so it is null here if an override skipped the
        // base call.
        if (m_manager != null) {
            m_manager.Remove(this);
        }
        OnRelease();
    }

    internal virtual void RegisterObject() {
        m_manager = BlSingleton<BlMonoBehaviourObjectManager>.Instance;
        m_manager.Add(this);
    }

    internal void ChangeUpdateValid(bool valid) {
        if (valid) {
            OnUpdateResume();
        } else {
            OnUpdatePause();
        }
    }

    protected bool UpdateValid() {
        return BlSingleton<BlMonoBehaviourObjectManager>.Instance.IsUpdateValid;
    }

    protected virtual void OnAwake() { }
    protected virtual void OnStart() { }
    protected virtual void OnUpdate() { }
    protected virtual void OnRelease() { }
    protected virtual void OnUpdatePause() { }
    protected virtual void OnUpdateResume() { }
}
