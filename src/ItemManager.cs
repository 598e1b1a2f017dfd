/*
 * Starts timed item effects. Activate stores the end time in the save, writes the file and starts
 * the board timer. ActivateItemEffectFromSaveData restores unexpired effects from the save.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemManager : MonoBehaviour {
    public void Activate(HeroSkill.Type type) {
        // The duration row is named after the skill, so Item_AutoTapping reads
        // Item_AutoTapping_Duration; Enum.Parse throws if no such member exists.
        SystemDataTableRecord.Type durationType = (SystemDataTableRecord.Type)Enum.Parse(typeof(SystemDataTableRecord.Type), type + "_Duration");
        double duration = BlSingleton<SystemDataTable>.Instance.Get(durationType).value;

        BlSingleton<GameSaveDataManager>.Instance.gnb_itemShop.itemEffectEnd[(int)type] = DateTime.UtcNow.AddSeconds(duration).Ticks;
        BlSingleton<GameSaveDataManager>.Instance.FileSave();

        BlSingletonMonoBehaviourObject<HeroSkillEffectBoard>.Instance.Add(type, (float)duration);
    }

    public void ActivateItemEffectFromSaveData() {
        HeroSkillEffectBoard board = BlSingletonMonoBehaviourObject<HeroSkillEffectBoard>.Instance;

        foreach (KeyValuePair<int, long> effect in BlSingleton<GameSaveDataManager>.Instance.gnb_itemShop.itemEffectEnd) {
            double remain = (effect.Value - DateTime.UtcNow.Ticks) / (double)TimeSpan.TicksPerSecond;
            // Effects already on the board keep their own timer.
            if (remain > 0 && board.Exists((HeroSkill.Type)effect.Key) == false) {
                board.Add((HeroSkill.Type)effect.Key, (float)remain);
            }
        }
    }
}
