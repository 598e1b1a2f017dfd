/*
 * Loads a language-specific sprite each time the object is enabled and applies it to a UI Image, a
 * SpriteRenderer, or both. The language comes from a saved setting or the device and maps to a
 * short suffix that picks the Resources asset.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.UI;

public class LocalizeImage:MonoBehaviour
{
	public string imgPath;

	static Dictionary<string,string> langMap = null;

	public static Dictionary<string,string> LanguageMap {
		get {
			if (langMap == null) {
				langMap = new Dictionary<string, string> ();
				langMap.Add ("English", "en");
				langMap.Add ("ChineseSimplified", "cn_s");
				langMap.Add ("ChineseTraditional", "cn_t");
				
			}
			return langMap;
		}
	}

	public static string GetCurLanguage ()
	{
		// An unset "language" key yields an empty string, so the device language is used; names
		// outside the map fall back to English.
		string curLang = PlayerPrefs.GetString ("language");
		if (curLang.Length == 0) {
			curLang = BlDeviceInfo.GetSystemLanguage ();
		}
		if (!LanguageMap.ContainsKey(curLang)) {
			curLang = "English";
		}
		return curLang;
	}

	public void Awake ()
	{
		
	}
	
	public void OnEnable ()
	{
		var img = GetComponent<Image> ();
		var sprite = GetComponent<SpriteRenderer> ();
		if(img!=null || sprite != null)
		{
			string lang=GetCurLanguage();
			//imgPath和img保持一致
			string path="Scene/LocalizeImg/"+imgPath+"_"+LanguageMap[lang];
			//通过加载sprite设置给img;
			var tempSprite=Resources.Load<Sprite>(path);
			if(tempSprite !=null)
			{
				if(img!=null)
				{
					img.sprite =tempSprite;
					img.SetNativeSize();
				}
				if(sprite != null)
				{
					sprite.sprite = tempSprite;
				}
			}
		}
	}
}
