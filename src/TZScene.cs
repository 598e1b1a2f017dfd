/*
 * Sets up the battle scene. Awake adds any controllers that are not assigned, and Start and
 * PlayAwaken both run StartStage, which prepares zombie prefabs for the saved tier and clears
 * stopUpdate. Before an awaken, AwakenWillBeOccured sets stopUpdate, returns barricade parts to
 * Normal and returns dust. PlayAwaken then restarts the stage and turns the GNB update back on.
 */
using UnityEngine;

public class TZScene : MonoBehaviour {
    public bool stopUpdate;
    public FeverModeController feverModeController;
    [SerializeField] ZombieHealthBarController m_zombieHealthBar;

    private void Awake() {
        if (feverModeController == null) {
            feverModeController = gameObject.AddComponent<FeverModeController>();
        }
        if (m_zombieHealthBar == null) {
            m_zombieHealthBar = gameObject.AddComponent<ZombieHealthBarController>();
        }
        // HeroSkillEffectBoard is reached through a singleton, so a board is added only when none
        // exists yet.
        if (BlSingletonMonoBehaviourObject<HeroSkillEffectBoard>.Instance == null) {
            gameObject.AddComponent<HeroSkillEffectBoard>();
        }
    }

    private void Start() {
        StartStage();
        BlSingleton<ItemManager>.Instance.ActivateItemEffectFromSaveData();
    }

    public ZombieHealthBarController GetZombieHealthBarController() {
        return m_zombieHealthBar;
    }

    public void AwakenWillBeOccured() {
        stopUpdate = true;

        BackgroundController background = FindObjectOfType<BackgroundController>();
        if (background != null) {
            foreach (BackgroundBarricadeSubPartController part in background.GetComponentsInChildren<BackgroundBarricadeSubPartController>()) {
                part.State = BackgroundBarricadeSubPartController._State.Normal;
            }
        }
        BlSingleton<BackgroundMemoryPoolManager>.Instance.DustReturn();
    }

    public void PlayAwaken() {
        StartStage();
        if (BlSingleton<UILayerController>.Instance.GNBController != null) {
            BlSingleton<UILayerController>.Instance.GNBController.EnableGNBUpdate = true;
        }
    }

    private void StartStage() {
        BlSingleton<ZombieMemoryPoolManagerNew>.Instance.PrefabPrepareForStage((int)BlSingleton<GameSaveDataManager>.Instance.stage.currentTier);
        // m_zombieHealthBar is never null here, because Awake adds one when it is unassigned.
        m_zombieHealthBar.InitializeWaveInfo();
        stopUpdate = false;
    }
}
