using UnityEngine;

/// <summary>
/// The player's save: its sections are written to one file on FileSave and read back when the
/// manager is created; without a file the sections hold a new game.
/// </summary>
public class GameSaveDataManager : MonoBehaviour {
    private const string FileName = "save.dat";

    public SaveAwaken awaken = new SaveAwaken();
    public SaveStage stage = new SaveStage();
    public SaveResource resource = new SaveResource();
    public SaveImplant gnb_implant = new SaveImplant();
    public SaveHeroes gnb_heroes = new SaveHeroes();
    public SaveFactory gnb_factory = new SaveFactory();
    public SaveSystemInfo systemInfo = new SaveSystemInfo();
    public SaveSetting gnb_setting;
    public SaveItemShop gnb_itemShop = new SaveItemShop();

    private void Awake() {
        gnb_setting = new SaveSetting();
        SaveFileHelper.ReadFile(FileName, Sections());
    }

    public void FileSave() {
        SaveFileHelper.WriteFile(FileName, Sections());
    }

    // A rebirth restarts the run; crystals, bio chips, implants, purchases, settings and tickets stay.
    public void AwakenFileInitialize() {
        stage = new SaveStage();
        gnb_heroes = new SaveHeroes();
        gnb_factory = new SaveFactory();
        resource.enzyme = 0d;
        resource.gold = 0d;
    }

    private BlMemoryStreamHandler[] Sections() {
        return new BlMemoryStreamHandler[] { awaken, stage, resource, gnb_implant, gnb_heroes, gnb_factory, systemInfo, gnb_setting, gnb_itemShop };
    }
}
