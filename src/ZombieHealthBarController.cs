using UnityEngine;
using UnityEngine.UI;

public class ZombieHealthBarController : MonoBehaviour {
    public int waveCount;
    [SerializeField] Text m_waveText;

    public void InitializeWaveInfo() {
        GameSaveDataManager save = BlSingleton<GameSaveDataManager>.Instance;
        double waves = BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.NormalWaveCountInTier).value
            - save.gnb_implant.Value(GNBDataTableImplant.Category.Wave_DecreaseNormalWaveInTier);
        waveCount = Mathf.Max(1, (int)waves);

        if (m_waveText != null) {
            m_waveText.text = (int)save.stage.currentWave + "/" + waveCount;
        }
    }
}
