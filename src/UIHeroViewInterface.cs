/*
 * Abstract base for hero stat views. Each method refreshes one stat or skill text, using a
 * StringBuilder from the caller and, for skill texts, the skill record to show.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public abstract class UIHeroViewInterface : MonoBehaviour
{
    public abstract void RefreshAttackRateText(StringBuilder strBuilder);
    public abstract void RefreshMagazineSizeText(StringBuilder strBuilder);
    public abstract void RefreshReloadTime(StringBuilder strBuilder);
    public abstract void RefreshSkillAbilityText(StringBuilder strBuilder, HeroDataTableSkillRecord heroSkillData);
    public abstract void RefreshSkillNextAbilityText(StringBuilder strBuilder, HeroDataTableSkillRecord heroSkillData);
    public abstract void RefreshSkillCoolTimeText(StringBuilder strBuilder);
}
