/*
 * Copies arrays of the anti-cheat library's ObscuredBool and ObscuredInt into plain bool and int
 * arrays or Lists. Each element is converted implicitly, in index order.
 */
using UnityEngine;
using System.Collections.Generic;

public static class TZAct_ArrayExtension {
    #region Array to Array
    public static bool[] ToBoolArray(this CodeStage.AntiCheat.ObscuredTypes.ObscuredBool[] thisArray) {
        // The result has the same length. An empty array gives an empty result, and a null array
        // throws when Length is read.
        int count = thisArray.Length;
        bool[] newArray = new bool[count];

        for (int i = 0; i < count; ++i) {
            newArray[i] = thisArray[i];
        }

        return newArray;
    }

    public static int[] ToIntArray(this CodeStage.AntiCheat.ObscuredTypes.ObscuredInt[] thisArray) {
        int count = thisArray.Length;
        int[] newArray = new int[count];

        for (int i = 0; i < count; ++i) {
            newArray[i] = thisArray[i];
        }

        return newArray;
    }
    #endregion
    #region Array to List
    public static List<bool> ToBoolList(this CodeStage.AntiCheat.ObscuredTypes.ObscuredBool[] thisArray) {
        int count = thisArray.Length;
        // The capacity is preset to the count, so adding elements never resizes the list.
        List<bool> newList = new List<bool>(count);

        for (int i = 0; i < count; ++i) {
            newList.Add(thisArray[i]);
        }

        return newList;
    }
        
    public static List<int> ToIntList(this CodeStage.AntiCheat.ObscuredTypes.ObscuredInt[] thisArray) {
        int count = thisArray.Length;
        List<int> newList = new List<int>(count);

        for (int i = 0; i < count; ++i) {
            newList.Add(thisArray[i]);
        }

        return newList;
    }
    #endregion
}
