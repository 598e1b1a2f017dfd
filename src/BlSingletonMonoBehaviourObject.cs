/// <summary>
/// Registered object that also publishes itself as the static Instance when it registers during
/// Awake.
/// </summary>
public abstract class BlSingletonMonoBehaviourObject<T> : BlMonoBehaviourObject where T : BlMonoBehaviourObject {
    public static T Instance { get; private set; }

    internal override void RegisterObject() {
        base.RegisterObject();
        Instance = this as T;
    }
}
