/*
 * On Android, shows a banner, then every 30 seconds retries until Open_Banner returns true,
 * cancelling the repeat.
 */
using UnityEngine;

public class BannerTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (Application.platform == RuntimePlatform.Android) {
		VigameSDK.Instance.Show_Banner();
		InvokeRepeating("ShowBanner",0,30);
		}
	}

	void ShowBanner()
	{
		if(VigameSDK.Instance.Open_Banner())
		{
			CancelInvoke();
		}
		else{
			VigameSDK.Instance.Show_Banner();
		}
	}
}
