using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hearts (resource.data): Add changes them, saves and shows them.
/// </summary>
public class UI_DataController : MonoBehaviour {
    public Text m_dataText;

    private void Start() { Refresh(); }

    public void Add(double num) {
        GameSaveDataManager save = BlSingleton<GameSaveDataManager>.Instance;
        save.resource.data += num;
        save.FileSave();
        Refresh();
    }

    private void Refresh() { m_dataText.text = ((double)BlSingleton<GameSaveDataManager>.Instance.resource.data).ToString("0"); }
}
