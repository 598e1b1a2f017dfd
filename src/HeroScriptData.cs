/// <summary>
/// Hero identifiers; None takes value 0, so heroes start at 1.
/// </summary>
public class HeroScriptData {
    public enum Identifier {
        None,
        Jason,
        Amy,
        Kurt,
        Ed,
        Larry
    }
}
