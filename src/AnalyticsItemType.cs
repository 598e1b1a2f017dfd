/// <summary>
/// Enumerates fourteen named values, numbered 0 to 13 in declaration order.
/// </summary>
public enum AnalyticsItemType {
    EnzymePack,
    GoldPack,
    Eraser,
    ResetSkills,
    IncreaseMagazineLv1,
    IncreaseMagazineLv2,
    IncreaseMagazineLv3,
    AutoTap,
    DecreaseReloadTime,
    IncreaseOfflineEnzyme,
    IncreaseGoldProduct,
    SpecialAmmo,
    AwakenWarp,
    SuperAwaken
}
