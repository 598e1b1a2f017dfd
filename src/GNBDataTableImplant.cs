using System;
using System.Collections.Generic;

public class GNBDataTableImplant : CsvDataTable {
    public enum Category {
        Attack_All,
        Attack_Jason,
        Attack_Amy,
        Attack_Kurt,
        Attack_Ed,
        Attack_Larry,
        CriticalChance,
        CriticalDamage,
        ReloadSpeed,
        MagazineSize,
        GoldAcquireAmount,
        EnzymeAcquireAmount,
        OfflineEnzymeAmount,
        BarricadeHealth,
        FeverDuration,
        BossDamage,
        SkillDamage,
        ItemDuration,
        MineProduction,
        ImplantAcquireAmount,
        CoolTime_Jason,
        Wave_DecreaseNormalWaveInTier
    }

    // per category, the records of levels 1, 2, 3... by level
    private Dictionary<Category, Dictionary<int, GNBDataTableImplantRecord>> m_records = new Dictionary<Category, Dictionary<int, GNBDataTableImplantRecord>>();

    public GNBDataTableImplantRecord Get(Category category, int level) {
        return m_records[category][level];
    }

    public int GetMaxUpgradeLevel(Category category) {
        return m_records[category].Count;
    }

    // bio chips to buy levels fromLevel .. fromLevel + levelCount - 1, stopping at the maximum level
    public int GetUpgradeRequrieCurrency(Category category, int fromLevel, int levelCount) {
        int sum = 0;
        for (int level = fromLevel; level < fromLevel + levelCount && level <= GetMaxUpgradeLevel(category); level++) {
            sum += Get(category, level).requiredBioChips;
        }
        return sum;
    }

    protected override void Parse(string[] row) {
        Category category = (Category)int.Parse(row[0]);
        if (!m_records.ContainsKey(category)) {
            m_records[category] = new Dictionary<int, GNBDataTableImplantRecord>();
        }
        GNBDataTableImplantRecord record = new GNBDataTableImplantRecord();
        record.value = BlCsvReader.Number(row[2]);
        record.attack = BlCsvReader.Number(row[3]);
        record.requiredBioChips = int.Parse(row[4]);
        m_records[category][int.Parse(row[1])] = record;
    }
}

// value: the effect (a fraction, e.g. 0.15 for 15%; a wave count for Wave_DecreaseNormalWaveInTier),
// attack: the attack bonus fraction, requiredBioChips: the price of reaching this level from the one below
public class GNBDataTableImplantRecord {
    public double value;
    public double attack;
    public int requiredBioChips;
}
