/*
 * Looks up localized text by key. An unknown key comes back as itself, and a missing or empty
 * language cell falls back to column 1.
 */
using System.Collections.Generic;

public class StringDataTable : CsvDataTable {
    private Dictionary<string, string[]> m_texts = new Dictionary<string, string[]>();

    public string Get(string key) {
        string[] row;
        if (!m_texts.TryGetValue(key, out row)) {
            return key;
        }
        int column = LanguageColumn();
        return column < row.Length && row[column].Length > 0 ? row[column] : row[1];
    }

    protected override void Parse(string[] row) {
        m_texts[row[0]] = row;
    }
}
