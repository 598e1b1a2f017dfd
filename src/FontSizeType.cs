/// <summary>
/// Named font size presets from big to small.
/// </summary>
public enum FontSizeType {
    Big_A,
    Mid_A,
    Mid_B,
    Small_A,
    Small_B
}
