/// <summary>
/// Keeps the first cell of the last parsed row as the asset bundle name.
/// </summary>
public class PatchTableDataTable : CsvDataTable {
    private string m_assetBundleName;

    public string AssetBundleName { get { return m_assetBundleName; } }

    protected override void Parse(string[] row) {
        m_assetBundleName = row[0];
    }
}
