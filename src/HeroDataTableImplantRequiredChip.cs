using System;
using System.Collections.Generic;

public class HeroDataTableImplantRequiredChip : CsvDataTable {
    private Dictionary<int, HeroDataTableImplantRequiredChipRecord> m_records = new Dictionary<int, HeroDataTableImplantRequiredChipRecord>();

    // row n (0, 1, 2...) is the price of the implant unlocked after n others; past the last row the last price holds
    public HeroDataTableImplantRequiredChipRecord Get(int openedImplantCount) {
        return m_records[Math.Min(openedImplantCount, m_records.Count - 1)];
    }

    protected override void Parse(string[] row) {
        HeroDataTableImplantRequiredChipRecord record = new HeroDataTableImplantRequiredChipRecord();
        record.requiredChipAmount = int.Parse(row[1]);
        m_records[int.Parse(row[0])] = record;
    }
}

public class HeroDataTableImplantRequiredChipRecord {
    public int requiredChipAmount;
}
