/// <summary>
/// Skill types; Item_AutoTapping is the only one.
/// </summary>
public class HeroSkill {
    public enum Type {
        Item_AutoTapping
    }
}
