/*
 * Normalizes patch strings: trims, removes newlines and tabs, then lowercases.
 */
using UnityEngine;

public class MKUtils
{
	public static string AdjustPatchString (string str)
	{
		return str.Trim ().Replace ("\n", string.Empty).Replace ("\t", string.Empty).ToLower ();
	}
}
