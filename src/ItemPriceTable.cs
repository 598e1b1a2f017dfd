/*
 * Holds item price rows read from CSV, each giving a market, an identifier and an order. Get
 * returns the first row matching both market and identifier, or null when none does.
 */
using System;
using System.Collections.Generic;

public class ItemPriceTable : CsvDataTable {
    private List<ItemPriceTableRecord> m_records = new List<ItemPriceTableRecord>();

    public ItemPriceTableRecord Get(Market market, int identifier) {
        return m_records.Find(r => r.market == market && r.identifier == identifier);
    }

    protected override void Parse(string[] row) {
        ItemPriceTableRecord record = new ItemPriceTableRecord();
        // An unknown market name makes Enum.Parse throw.
        record.market = (Market)Enum.Parse(typeof(Market), row[0]);
        record.identifier = int.Parse(row[1]);
        record.order = int.Parse(row[2]);
        m_records.Add(record);
    }
}

public class ItemPriceTableRecord {
    public Market market;
    public int identifier;
    public int order;
}
