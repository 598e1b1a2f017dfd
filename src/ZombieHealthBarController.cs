/*
 * Sets waveCount to the table's normal waves per tier minus the implant's wave decrease, truncated
 * and at least 1, so 10 - 2.5 gives 7.
 */
using UnityEngine;

public class ZombieHealthBarController : MonoBehaviour {
    public int waveCount;

    public void InitializeWaveInfo() {
        GameSaveDataManager save = BlSingleton<GameSaveDataManager>.Instance;
        double waves = BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.NormalWaveCountInTier).value
            - save.gnb_implant.Value(GNBDataTableImplant.Category.Wave_DecreaseNormalWaveInTier);
        waveCount = Mathf.Max(1, (int)waves);
    }
}
