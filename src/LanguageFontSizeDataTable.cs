/*
 * Wraps text in a size rich-text tag whose value comes from the row stored for a font size type,
 * at the current language's column. Each row is kept whole, keyed by its first cell.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class LanguageFontSizeDataTable : CsvDataTable {
    private Dictionary<FontSizeType, string[]> m_sizes = new Dictionary<FontSizeType, string[]>();

    public static string SetFontSize(FontSizeType type, string text) {
        return "<size=" + Size(type) + ">" + text + "</size>";
    }

    public static void SetFontSize(FontSizeType type, StringBuilder text) {
        text.Insert(0, "<size=" + Size(type) + ">").Append("</size>");
    }

    private static string Size(FontSizeType type) {
        return BlSingleton<LanguageFontSizeDataTable>.Instance.m_sizes[type][LanguageColumn()];
    }

    protected override void Parse(string[] row) {
        // A later row with the same type replaces the earlier one.
        m_sizes[(FontSizeType)Enum.Parse(typeof(FontSizeType), row[0])] = row;
    }
}
