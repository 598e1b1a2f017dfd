using UnityEngine;

public class UIMineFactoryManager : MonoBehaviour {
    public int goldLevel;
    public double maxGold;

    private void Awake() {
        Initialize();
    }

    public void Initialize() {
        goldLevel = BlSingleton<GameSaveDataManager>.Instance.gnb_factory.gnb_factory_goldLevel;
        maxGold = Bl_CALTETIA.BlSingletonNoneObject<UIMineManager>.Instance.maxGoldNum;
    }
}
