/*
 * Base for tables filled from a CSV named after the concrete class. Awake runs Init to the end at
 * once, passes each row to the subclass's Parse, then sets isDoneParsing.
 */
using System;
using System.Collections;
using UnityEngine;

public abstract class CsvDataTable : MonoBehaviour, DataTableBaseInterface {
    private static readonly string[] s_languageColumns = { "en", "cn_s", "cn_t" };

    private bool m_isDoneParsing;

    public bool isDoneParsing { get { return m_isDoneParsing; } }

    protected void Awake() {
        IEnumerator init = Init(0);
        while (init.MoveNext()) { }
    }

    public IEnumerator Init(int version) {
        foreach (string[] row in BlCsvReader.Read(GetType().Name)) {
            Parse(row);
        }
        m_isDoneParsing = true;
        yield break;
    }

    protected abstract void Parse(string[] row);

    // column of the current language in a key,en,cn_s,cn_t table
    protected static int LanguageColumn() {
        // The +1 skips the key column: en gives 1 and cn_t gives 3.
        return Array.IndexOf(s_languageColumns, LocalizeImage.LanguageMap[LocalizeImage.GetCurLanguage()]) + 1;
    }
}
