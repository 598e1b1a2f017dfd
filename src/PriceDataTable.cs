/*
 * Holds purchase price rows read from CSV, one record per row. Get returns the first record whose
 * market and identifier both match, or null. Parse reads twelve cells in fixed column order.
 * Decimal cells go through BlCsvReader.Number and are cast to float, and whole-number cells go
 * through int.Parse.
 */
using System;
using System.Collections.Generic;

public class PriceDataTable : CsvDataTable {
    private List<PriceDataTableRecord> m_records = new List<PriceDataTableRecord>();

    public PriceDataTableRecord Get(Market market, int identifier) {
        return m_records.Find(r => r.market == market && r.identifier == identifier);
    }

    protected override void Parse(string[] row) {
        PriceDataTableRecord record = new PriceDataTableRecord();
        record.market = (Market)Enum.Parse(typeof(Market), row[0]);
        record.identifier = int.Parse(row[1]);
        record.id = row[2];
        record.usd = (float)BlCsvReader.Number(row[3]);
        record.price = (float)BlCsvReader.Number(row[4]);
        record.crystalAmountFinal = int.Parse(row[5]);
        record.crystalBonusRate = (float)BlCsvReader.Number(row[6]);
        // Only the exact text "1" marks the event valid; "true" or " 1" leave it false.
        record.eventValid = row[7] == "1";
        record.eventRate = (float)BlCsvReader.Number(row[8]);
        record.eventCrystalBonusAmount = int.Parse(row[9]);
        record.order = int.Parse(row[10]);
        record.tagIdentifier = int.Parse(row[11]);
        m_records.Add(record);
    }
}

public class PriceDataTableRecord {
    public Market market;
    public int identifier;
    public string id;
    public float usd;
    public float price;
    public int crystalAmountFinal;
    public float crystalBonusRate;
    public bool eventValid;
    public float eventRate;
    public int eventCrystalBonusAmount;
    public int order;
    public int tagIdentifier;
}
