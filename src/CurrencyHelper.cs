/*
 * Scales an amount by a power of ten, and counts the digits left of the point minus one, ignoring
 * sign: 12345 gives 4 and 9.5 gives 0.
 */
using System;

public static class CurrencyHelper {
    public static double GetExponentialCurrencyToTotal(double amount, int exponent) {
        return amount * Math.Pow(10, exponent);
    }

    public static int GetNumberCipher(double value) {
        int cipher = 0;
        for (double v = Math.Abs(value); v >= 10; v /= 10) {
            ++cipher;
        }
        return cipher;
    }
}
