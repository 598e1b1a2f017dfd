using UnityEngine;

public static class BlRandomHelper {
    // 0 .. faces - 1
    public static int RollDice(int faces) { return Random.Range(0, faces); }
}

public static class BlMath {
    // Rounds to a multiple of 10^digit, e.g. digit 1: 1234 -> 1230, 1235 -> 1240.
    public static int RoundNumber(int value, int digit) {
        int unit = (int)System.Math.Pow(10, digit);
        return (int)System.Math.Round((double)value / unit, System.MidpointRounding.AwayFromZero) * unit;
    }
}
