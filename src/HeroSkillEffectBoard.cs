/*
 * Keeps each active skill effect's remaining seconds and drops the effect once its time runs out.
 * OnUpdate runs only while registered objects are not paused.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroSkillEffectBoard : BlSingletonMonoBehaviourObject<HeroSkillEffectBoard> {
    private Dictionary<HeroSkill.Type, float> m_remainTime = new Dictionary<HeroSkill.Type, float>();

    public void Add(HeroSkill.Type type, float duration) {
        m_remainTime[type] = duration;
    }

    public bool Exists(HeroSkill.Type type) {
        return m_remainTime.ContainsKey(type);
    }

    protected override void OnUpdate() {
        // Iterates a copy of the keys because entries are changed and removed inside the loop.
        foreach (HeroSkill.Type type in new List<HeroSkill.Type>(m_remainTime.Keys)) {
            float remain = m_remainTime[type] - Time.deltaTime;
            if (remain > 0) {
                m_remainTime[type] = remain;
            } else {
                m_remainTime.Remove(type);
            }
        }
    }
}
