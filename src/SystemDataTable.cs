/*
 * Holds one numeric setting per Type name, read from CSV rows of name and value. Get throws
 * KeyNotFoundException for a type that no row defined. A later row with the same name replaces the
 * earlier one, and an unknown name makes Enum.Parse throw.
 */
using System;
using System.Collections.Generic;

public class SystemDataTable : CsvDataTable {
    private Dictionary<SystemDataTableRecord.Type, SystemDataTableRecord> m_records = new Dictionary<SystemDataTableRecord.Type, SystemDataTableRecord>();

    public SystemDataTableRecord Get(SystemDataTableRecord.Type type) {
        return m_records[type];
    }

    protected override void Parse(string[] row) {
        SystemDataTableRecord record = new SystemDataTableRecord();
        record.value = BlCsvReader.Number(row[1]);
        m_records[(SystemDataTableRecord.Type)Enum.Parse(typeof(SystemDataTableRecord.Type), row[0])] = record;
    }
}

public class SystemDataTableRecord {
    public enum Type {
        /// <summary>
        /// The first CSV cell must match one of these names exactly, since Enum.Parse is called
        /// here without ignoring case.
        /// </summary>
        BonusBiochipMultiply,
        SuperAwakenMultiplier,
        SuperAwakenRequireCrystal,
        SellImplantBasisCostCrystal,
        SellImplantIncreaseCostCrystal,
        SellImplantRateOfReturnBiochip,
        Item_AutoTapping_Value,
        Item_AutoTapping_Duration,
        Item_AutoTapping_RequiredCrystal,
        Item_AwakenWarpJasonLv,
        Item_AwakenWarpAmyLv,
        Item_AwakenWarpKurtLv,
        Item_AwakenWarpEdLv,
        Item_AwakenWarpLarryLv,
        Item_AwakenWarpMineLv,
        Item_AwakenWarpStartEnzymeAmount,
        Item_AwakenWarpStartEnzymeExponent,
        Item_AwakenWarpStartGoldAmount,
        Item_AwakenWarpStartGoldExponent,
        GNB_Awaken_MinimumTierIdentifierToOpen,
        NormalWaveCountInTier,
        MineMaxGoldBase,
        MineMaxGoldIncreaseRate
    }

    /// <summary>
    /// Stored as a double, so UIMineManager passes it straight to Math.Pow.
    /// </summary>
    public double value;
}
