/*
 * Save sections that write themselves to a BlMemoryStream and read themselves back, plus file and
 * array helpers. A file is the sections back to back with no separators, so each ReadFrom must
 * read the same values in the same order its WriteTo wrote them, and the section list must keep
 * its order. Arrays and dictionaries carry a count first. Field initializers and constructors give
 * a new game's values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// File and array helpers shared by the save and statistics managers.
/// </summary>
public static class SaveFileHelper {
    public static void WriteFile(string fileName, BlMemoryStreamHandler[] sections) {
        BlMemoryStream stream = new BlMemoryStream();
        foreach (BlMemoryStreamHandler section in sections) section.WriteTo(stream);
        // The whole file is replaced on each save.
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, fileName), stream.ToArray());
    }

    // No file means a new game: the sections keep their defaults.
    public static void ReadFile(string fileName, BlMemoryStreamHandler[] sections) {
        string path = Path.Combine(Application.persistentDataPath, fileName);
        if (File.Exists(path) == false) return;
        BlMemoryStream stream = new BlMemoryStream(File.ReadAllBytes(path));
        stream.SeekToBegin();
        // The result ReadFrom returns is not checked.
        foreach (BlMemoryStreamHandler section in sections) section.ReadFrom(stream);
    }

    public static void WriteInts(this BlMemoryStream stream, int[] values) {
        // Length prefix, then the values: {3, 7} is written as 2, 3, 7.
        stream.Write(values.Length);
        foreach (int value in values) stream.Write(value);
    }

    public static void WriteBools(this BlMemoryStream stream, bool[] values) {
        stream.Write(values.Length);
        foreach (bool value in values) stream.Write(value);
    }

    public static int[] ReadInts(this BlMemoryStream stream) {
        // The stored count sizes the array, so a read keeps the file's length, not the current
        // default length.
        int[] values = new int[stream.ReadInt()];
        for (int i = 0; i < values.Length; ++i) values[i] = stream.ReadInt();
        return values;
    }

    public static bool[] ReadBools(this BlMemoryStream stream) {
        bool[] values = new bool[stream.ReadInt()];
        for (int i = 0; i < values.Length; ++i) values[i] = stream.ReadBool();
        return values;
    }

    /// <summary>
    /// Copies element by element into new arrays, so plain values from the stream or from
    /// initializers can fill the Obscured fields.
    /// </summary>
    public static ObscuredInt[] ToObscured(this int[] values) {
        ObscuredInt[] result = new ObscuredInt[values.Length];
        for (int i = 0; i < values.Length; ++i) result[i] = values[i];
        return result;
    }

    public static ObscuredBool[] ToObscured(this bool[] values) {
        ObscuredBool[] result = new ObscuredBool[values.Length];
        for (int i = 0; i < values.Length; ++i) result[i] = values[i];
        return result;
    }
}

public class SaveAwaken : BlMemoryStreamHandler {
    public bool introSceneWatch;

    public void WriteTo(BlMemoryStream s) { s.Write(introSceneWatch); }
    public bool ReadFrom(BlMemoryStream s) { introSceneWatch = s.ReadBool(); return true; }
}

public class SaveStage : BlMemoryStreamHandler {
    /// <summary>
    /// A new game starts at tier 1, wave 1; both are stored as plain ints.
    /// </summary>
    public ObscuredInt currentTier = 1;
    public ObscuredInt currentWave = 1;

    public void WriteTo(BlMemoryStream s) { s.Write((int)currentTier); s.Write((int)currentWave); }
    public bool ReadFrom(BlMemoryStream s) { currentTier = s.ReadInt(); currentWave = s.ReadInt(); return true; }
}

public class CrystalCurrency {
    private ObscuredInt m_amount;

    public CrystalCurrency(int amount) { m_amount = amount; }
    public int Get() { return m_amount; }
    /// <summary>
    /// Both go through Get: 50 after Use(20) is 30, and a later Add(5) makes it 35.
    /// </summary>
    public void Use(int amount) { m_amount = Get() - amount; }
    public void Add(int amount) { m_amount = Get() + amount; }
}

public class SaveResource : BlMemoryStreamHandler {
    public CrystalCurrency crystal = new CrystalCurrency(0);
    public double data;
    public ObscuredDouble enzyme = 0d;
    public ObscuredDouble gold = 0d;

    /// <summary>
    /// Order is crystal, data, enzyme, gold, matching ReadFrom.
    /// </summary>
    public void WriteTo(BlMemoryStream s) { s.Write(crystal.Get()); s.Write(data); s.Write((double)enzyme); s.Write((double)gold); }

    public bool ReadFrom(BlMemoryStream s) {
        // A new CrystalCurrency replaces the old one, so code holding the previous object no
        // longer sees this amount.
        crystal = new CrystalCurrency(s.ReadInt());
        data = s.ReadDouble();
        enzyme = s.ReadDouble();
        gold = s.ReadDouble();
        return true;
    }
}

public class SaveImplant : BlMemoryStreamHandler {
    public ObscuredInt bioChip = 0;
    /// <summary>
    /// Both arrays have one slot per Category, 22 in all, indexed by (int)category.
    /// </summary>
    public ObscuredInt[] levelList = new int[Enum.GetValues(typeof(GNBDataTableImplant.Category)).Length].ToObscured();
    public ObscuredBool[] openList = new bool[Enum.GetValues(typeof(GNBDataTableImplant.Category)).Length].ToObscured();
    // Categories in the order they were opened, newest last.
    public List<int> openImplant = new List<int>();

    /// <summary>
    /// Counts the order list, not the true flags in openList.
    /// </summary>
    public int openCount { get { return openImplant.Count; } }

    public double Value(GNBDataTableImplant.Category category) {
        int index = (int)category;
        // A closed implant counts as 0. An open one reads the record for its saved level, so that
        // level must exist in the table or the lookup throws.
        if (!openList[index]) return 0;
        return BlSingleton<GNBDataTableImplant>.Instance.Get(category, levelList[index]).value;
    }

    public int GNB_Awaken_MinimumTierIdentifierToOpen() {
        // The table's double value is truncated to an int.
        return (int)BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.GNB_Awaken_MinimumTierIdentifierToOpen).value;
    }

    /// <summary>
    /// Bio chips, levels, open flags, then the open order, each array with its count.
    /// </summary>
    public void WriteTo(BlMemoryStream s) {
        s.Write((int)bioChip);
        s.WriteInts(levelList.ToIntArray());
        s.WriteBools(openList.ToBoolArray());
        s.WriteInts(openImplant.ToArray());
    }

    public bool ReadFrom(BlMemoryStream s) {
        bioChip = s.ReadInt();
        levelList = s.ReadInts().ToObscured();
        openList = s.ReadBools().ToObscured();
        openImplant = new List<int>(s.ReadInts());
        return true;
    }
}

public class SaveHeroes : BlMemoryStreamHandler {
    // Indexed by HeroScriptData.Identifier; slot 0 is unused.
    public ObscuredBool[] gnb_heroes_opened = new bool[6].ToObscured();
    public ObscuredInt[] gnb_heroes_weaponLevel = new int[6].ToObscured();

    /// <summary>
    /// A new game opens Jason at weapon level 1, and so does each rebirth, since it builds a fresh
    /// SaveHeroes.
    /// </summary>
    public SaveHeroes() {
        gnb_heroes_opened[(int)HeroScriptData.Identifier.Jason] = true;
        gnb_heroes_weaponLevel[(int)HeroScriptData.Identifier.Jason] = 1;
    }

    public void WriteTo(BlMemoryStream s) { s.WriteBools(gnb_heroes_opened.ToBoolArray()); s.WriteInts(gnb_heroes_weaponLevel.ToIntArray()); }
    /// <summary>
    /// Reading replaces both arrays, so the file's values override the constructor's defaults.
    /// </summary>
    public bool ReadFrom(BlMemoryStream s) { gnb_heroes_opened = s.ReadBools().ToObscured(); gnb_heroes_weaponLevel = s.ReadInts().ToObscured(); return true; }
}

public class SaveFactory : BlMemoryStreamHandler {
    /// <summary>
    /// A new game and each rebirth start the gold level at 0.
    /// </summary>
    public ObscuredInt gnb_factory_goldLevel = 0;

    public void WriteTo(BlMemoryStream s) { s.Write((int)gnb_factory_goldLevel); }
    public bool ReadFrom(BlMemoryStream s) { gnb_factory_goldLevel = s.ReadInt(); return true; }
}

public class SaveSystemInfo : BlMemoryStreamHandler {
    public bool abusePunish;
    public bool hasPayForRemoveAd;
    public int leftDiamondDays;
    public int totalCost;

    // The month card is running while days are left.
    public bool hasDailyDiamond { get { return leftDiamondDays > 0; } }

    /// <summary>
    /// Order is abusePunish, hasPayForRemoveAd, leftDiamondDays, totalCost, matching ReadFrom.
    /// </summary>
    public void WriteTo(BlMemoryStream s) { s.Write(abusePunish); s.Write(hasPayForRemoveAd); s.Write(leftDiamondDays); s.Write(totalCost); }

    public bool ReadFrom(BlMemoryStream s) {
        abusePunish = s.ReadBool();
        hasPayForRemoveAd = s.ReadBool();
        leftDiamondDays = s.ReadInt();
        totalCost = s.ReadInt();
        return true;
    }
}

public class SaveSetting : BlMemoryStreamHandler {
    /// <summary>
    /// The default is the device language's enum name, or English when Unity reports Unknown.
    /// </summary>
    public string language = Application.systemLanguage == SystemLanguage.Unknown ? "English" : Application.systemLanguage.ToString();

    public void WriteTo(BlMemoryStream s) { s.Write(language); }
    public bool ReadFrom(BlMemoryStream s) { language = s.ReadString(); return true; }
}

public class FreeTicket {
    // Indexed by AnalyticsItemType (7 = auto tap).
    public ObscuredInt[] tickets = new int[Enum.GetValues(typeof(AnalyticsItemType)).Length].ToObscured();

    public int GetTicketCount(int itemIndex) { return tickets[itemIndex]; }
    /// <summary>
    /// The count never drops below 0: 1 becomes 0 and 0 stays 0.
    /// </summary>
    public void UsedTicket(int itemIndex) { if (tickets[itemIndex] > 0) tickets[itemIndex] = tickets[itemIndex] - 1; }
}

public class SaveItemShop : BlMemoryStreamHandler {
    public FreeTicket freeTicket = new FreeTicket();
    // Start tier of the owned awaken-warp item, 0 when none is owned.
    public ObscuredInt awakenWarpTier = 0;
    // Running item effects: (int)HeroSkill.Type -> end time in UTC ticks.
    public Dictionary<int, long> itemEffectEnd = new Dictionary<int, long>();

    /// <summary>
    /// Tickets, the warp tier, then the effect count followed by key and end-tick pairs.
    /// </summary>
    public void WriteTo(BlMemoryStream s) {
        s.WriteInts(freeTicket.tickets.ToIntArray());
        s.Write((int)awakenWarpTier);
        s.Write(itemEffectEnd.Count);
        foreach (KeyValuePair<int, long> effect in itemEffectEnd) { s.Write(effect.Key); s.Write(effect.Value); }
    }

    public bool ReadFrom(BlMemoryStream s) {
        freeTicket.tickets = s.ReadInts().ToObscured();
        awakenWarpTier = s.ReadInt();
        // Cleared first so that effects missing from the file don't survive the read.
        itemEffectEnd.Clear();
        // The key is read before the value, since C# evaluates the indexer's argument before the
        // right-hand side; a repeated key keeps its last value.
        for (int count = s.ReadInt(); count > 0; --count) itemEffectEnd[s.ReadInt()] = s.ReadLong();
        return true;
    }
}
