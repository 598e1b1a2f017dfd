/// <summary>
/// The awaken-warp item: an awakening with it starts at the item's tier.
/// </summary>
public class UIItemAwakenWarpData {
    // The start tier of the owned awaken-warp item; 0 when none is owned.
    public static int getCurrentAwakenWarpValue() { return (int)BlSingleton<GameSaveDataManager>.Instance.gnb_itemShop.awakenWarpTier; }
}
