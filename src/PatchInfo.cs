/*
 * Supplies patch settings: embedded patch counts, the patch server address, the store name, and
 * the patch number currently applied.
 */
using UnityEngine;

public class PatchInfo
{
	//Asset Bundle;
	
	public static int EmbededPatchFolderNumber {
		get {
			return 1;
		}
	}
	
	public static int EmbededPatchTableNumber {
		get {
			return 0;
		}
	}
	
	public static int EmbededPatchNumber {
		get {
			return 18;
		}
	}
	//安卓
	public static string PatchServerURL {
		get { return "http://patches.example/zapzombies_patch"; }
	}
	
	public static string StoreName {
		get {
			return "Google";
		}
	}
	
	public static string EmbededPatchID {
		get {
			return GameConstants.EmbededPatchID;
		}
	}
	
	public static string EmbededPatchVersion {
		get {
			return GameConstants.EmbededPatchVersion;
		}
	}
	
	public static int PatchNumber {
		get {
			// A number saved under the asset bundle name overrides the embedded value of 18.
			if (PlayerPrefs.HasKey (BlSingleton<PatchTableDataTable>.Instance.AssetBundleName)) {
				return PlayerPrefs.GetInt (BlSingleton<PatchTableDataTable>.Instance.AssetBundleName);
			} else {
				return EmbededPatchNumber;
			}
		}
	}
	
	public static string AppliedPatchVersion {
		get {
			// String concatenation, e.g. EmbededPatchID followed by 18 when no patch number is
			// saved.
			return GameConstants.EmbededPatchID + PatchNumber;
		}
	}
	
}
