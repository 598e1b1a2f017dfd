/*
 * Keeps play counters in four handler objects that one save file is read into and written from.
 * Awake and FileSave both pass the list from Sections. Each handler's WriteTo and ReadFrom handle
 * their ints in the same order, so a value written is read back into the same field.
 */
using UnityEngine;

/// <summary>
/// Play statistics: counters that the Set* calls add to, saved to their own file on FileSave and
/// read back when the manager is created.
/// </summary>
public class StatisticsDataManager : MonoBehaviour {
    private const string FileName = "statistics.dat";

    public NpcInfoStatistics npcInfoStatistics = new NpcInfoStatistics();
    public BattleSceneStatistics battleSceneStatistics = new BattleSceneStatistics();
    public ImplantStatistics implantStatistics = new ImplantStatistics();
    public ItemStatistics itemStatistics = new ItemStatistics();

    private void Awake() {
        SaveFileHelper.ReadFile(FileName, Sections());
    }

    public void FileSave() {
        SaveFileHelper.WriteFile(FileName, Sections());
    }

    // Only the per-run battle counters start again after a rebirth.
    public void AwakenFileInitialize() {
        battleSceneStatistics = new BattleSceneStatistics();
    }

    private BlMemoryStreamHandler[] Sections() {
        // Built fresh on each call from the current fields, so a handler replaced by
        // AwakenFileInitialize is the one saved next.
        return new BlMemoryStreamHandler[] { npcInfoStatistics, battleSceneStatistics, implantStatistics, itemStatistics };
    }
}

public class NpcInfoStatistics : BlMemoryStreamHandler {
    public int playerState;

    /// <summary>
    /// Overwrites the value, unlike the other setters, which add to theirs.
    /// </summary>
    public void SetPlayerState(int state) { playerState = state; }
    public void WriteTo(BlMemoryStream s) { s.Write(playerState); }
    public bool ReadFrom(BlMemoryStream s) { playerState = s.ReadInt(); return true; }
}

public class BattleSceneStatistics : BlMemoryStreamHandler {
    public int tierCount;

    /// <summary>
    /// Adds to a running total: tiers 3 then 2 give 5, not the latest tier.
    /// </summary>
    public void SetTier(int tier) { tierCount += tier; }
    public void WriteTo(BlMemoryStream s) { s.Write(tierCount); }
    public bool ReadFrom(BlMemoryStream s) { tierCount = s.ReadInt(); return true; }
}

public class ImplantStatistics : BlMemoryStreamHandler {
    public int acquiredBiochip;
    public int acquiredImplant;
    public int implantLevelUpCount;
    public int totalAwakenCount;

    public void SetAcquiredBiochip(int count) { acquiredBiochip += count; }
    // Called with the number of implants now open: the highest count reached is kept.
    public void SetAcquiredImplant(int count) { acquiredImplant = System.Math.Max(acquiredImplant, count); }
    public void SetImplantLevelUpCount(int count) { implantLevelUpCount += count; }
    public void SetAwakenCount(int count) { totalAwakenCount += count; }

    /// <summary>
    /// The write order here matches ReadFrom, so each of the four ints returns to the field it came
    /// from.
    /// </summary>
    public void WriteTo(BlMemoryStream s) { s.Write(acquiredBiochip); s.Write(acquiredImplant); s.Write(implantLevelUpCount); s.Write(totalAwakenCount); }

    public bool ReadFrom(BlMemoryStream s) {
        acquiredBiochip = s.ReadInt();
        acquiredImplant = s.ReadInt();
        implantLevelUpCount = s.ReadInt();
        totalAwakenCount = s.ReadInt();
        return true;
    }
}

public class ItemStatistics : BlMemoryStreamHandler {
    public int usedCrystal;

    public void SetUsedCrystal(int crystal) { usedCrystal += crystal; }
    public void WriteTo(BlMemoryStream s) { s.Write(usedCrystal); }
    public bool ReadFrom(BlMemoryStream s) { usedCrystal = s.ReadInt(); return true; }
}
