/*
 * Gives the mine's gold cap as the base times the rate raised to the factory gold level. For
 * example, base 100, rate 1.5 and level 2 give 225.
 */
using System;

public class UIMineManager {
    public double maxGoldNum {
        get {
            int level = BlSingleton<GameSaveDataManager>.Instance.gnb_factory.gnb_factory_goldLevel;
            return BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.MineMaxGoldBase).value
                * Math.Pow(BlSingleton<SystemDataTable>.Instance.Get(SystemDataTableRecord.Type.MineMaxGoldIncreaseRate).value, level);
        }
    }
}
