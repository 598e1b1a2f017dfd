/// <summary>
/// Declares only a nested enum of two audio kinds, BGM and Effect.
/// </summary>
public class BlAudioSource {
    public enum Type {
        BGM,
        Effect,
    }
}
