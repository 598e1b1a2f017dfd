/// <summary>
/// Holds the user action types of tutorial sub-steps; only Etc exists.
/// </summary>
public class TutorialSubStepUserAction {
    public enum Type {
        Etc
    }
}
