/*
 * Reads a CSV table stored as a text asset at Table/<name> in Resources, skipping the header line
 * and blank lines, and splits each row into fields with quote support; Number parses a field with
 * invariant culture, so "1.5" reads as 1.5 under any locale.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class BlCsvReader {
    public static List<string[]> Read(string tableName) {
        List<string[]> rows = new List<string[]>();
        string[] lines = Resources.Load<TextAsset>("Table/" + tableName).text.Split('\n');
        for (int i = 1; i < lines.Length; i++) {
            string line = lines[i].TrimEnd('\r');
            if (line.Trim().Length > 0) {
                rows.Add(Split(line));
            }
        }
        return rows;
    }

    public static double Number(string field) {
        return double.Parse(field, CultureInfo.InvariantCulture);
    }

    private static string[] Split(string line) {
        List<string> fields = new List<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < line.Length; i++) {
            char c = line[i];
            // Inside quotes a doubled quote is one literal quote, so "say ""hi""" gives say "hi";
            // any other quote toggles quoting, and a comma outside quotes ends a field, so a,"b,c"
            // gives a and b,c.
            if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"') {
                field.Append(c);
                i++;
            } else if (c == '"') {
                quoted = !quoted;
            } else if (c == ',' && !quoted) {
                fields.Add(field.ToString());
                field.Length = 0;
            } else {
                field.Append(c);
            }
        }
        fields.Add(field.ToString());
        return fields.ToArray();
    }
}
