/// <summary>
/// Markets that price rows are keyed by; only Google is defined.
/// </summary>
public enum Market {
    Google
}
