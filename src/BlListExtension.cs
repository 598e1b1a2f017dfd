/*
 * Picks a random element, where Random.Range's int upper bound is exclusive so every index
 * 0..Count-1 can come up and an empty list throws, and adds an item only if it is absent.
 */
using UnityEngine;
using System.Collections.Generic;

public static class BlListExtension {
    public static T GetRandomItem<T>(this List<T> list) {
        return list[Random.Range(0, list.Count)];
    }

    public static void AddIfDoesNotContain<T>(this List<T> list, T item) {
        if (list.Contains(item) == false) {
            list.Add(item);
        }
    }
}
