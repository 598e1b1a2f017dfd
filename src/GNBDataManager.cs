/*
 * Loads the HeroOpen CSV into per-hero arrays holding the currency needed to open each hero and
 * the Jason weapon level required first. CheckRequireJasonLevel compares that level with the save.
 */
using System.Globalization;
using UnityEngine;

public class GNBDataManager : MonoBehaviour {
    public double[] currentHeroRequireCurrency;
    private int[] m_requireJasonLevel;

    private void Awake() {
        ReLoadAllData();
    }

    public static bool CheckRequireJasonLevel(int heroIdentifier) {
        return (int)BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_weaponLevel[(int)HeroScriptData.Identifier.Jason] >= BlSingleton<GNBDataManager>.Instance.m_requireJasonLevel[heroIdentifier];
    }

    public void ReLoadAllData() {
        // The arrays follow the save's hero slots, so column 0 must be a hero identifier below
        // that length or the indexing throws.
        int heroCount = BlSingleton<GameSaveDataManager>.Instance.gnb_heroes.gnb_heroes_weaponLevel.Length;
        currentHeroRequireCurrency = new double[heroCount];
        m_requireJasonLevel = new int[heroCount];

        foreach (string[] row in BlCsvReader.Read("HeroOpen")) {
            int hero = int.Parse(row[0]);
            currentHeroRequireCurrency[hero] = double.Parse(row[1], CultureInfo.InvariantCulture);
            m_requireJasonLevel[hero] = int.Parse(row[2]);
        }
    }
}
