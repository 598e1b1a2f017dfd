/// <summary>
/// Skill record holding only its HeroSkill type.
/// </summary>
public class HeroDataTableSkillRecord {
    public HeroSkill.Type type;
}
