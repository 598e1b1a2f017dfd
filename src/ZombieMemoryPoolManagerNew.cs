using System.Collections.Generic;
using UnityEngine;

public class ZombieMemoryPoolManagerNew : MonoBehaviour {
    public int tier;
    public List<GameObject> stagePrefabs = new List<GameObject>();

    public void PrefabPrepareForStage(int tier) {
        this.tier = tier;
        stagePrefabs.Clear();

        foreach (string[] row in BlCsvReader.Read("ZombieAppear")) {
            GameObject prefab = int.Parse(row[0]) <= tier ? Resources.Load(row[1]) as GameObject : null;
            if (prefab != null) {
                stagePrefabs.Add(prefab);
            }
        }
    }
}
