using System.Collections.Generic;

public class HeroDataTableImplantChip : CsvDataTable {
    private List<HeroDataTableImplantChipRecord> m_records = new List<HeroDataTableImplantChipRecord>();

    // the record of the tier range holding tierIdentifier, null below the first range
    public HeroDataTableImplantChipRecord Get(int tierIdentifier) {
        return m_records.FindLast(r => r.minimumWaveIdentifier <= tierIdentifier);
    }

    // the record of the first range after tierIdentifier, null past the last range
    public HeroDataTableImplantChipRecord GetNext(int tierIdentifier) {
        return m_records.Find(r => r.minimumWaveIdentifier > tierIdentifier);
    }

    protected override void Parse(string[] row) {
        HeroDataTableImplantChipRecord record = new HeroDataTableImplantChipRecord();
        record.minimumWaveIdentifier = int.Parse(row[0]);
        record.evolutionBonusCoefficient = int.Parse(row[1]);
        record.basicChipAmount = int.Parse(row[2]);
        m_records.Add(record);
    }
}

public class HeroDataTableImplantChipRecord {
    public int minimumWaveIdentifier;
    public int evolutionBonusCoefficient;
    public int basicChipAmount;
}
