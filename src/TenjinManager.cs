using UnityEngine;

public class TenjinManager : MonoBehaviour {

	private BaseTenjin instance;
	// Use this for initialization
	void Start () {
		// Connect sends the session-start event; it also repeats on every resume.
		instance = Tenjin.getInstance ("YOUR_TENJIN_API_KEY");
		
		// Send install/open event to Tenjin to record session start
		
		instance.Connect();
	}

	void OnApplicationPause(bool pauseStatus)
	{
		// pauseStatus false means the app has returned to the foreground.
		if (!pauseStatus) //app 进入前台
		{
			instance = Tenjin.getInstance ("YOUR_TENJIN_API_KEY");
			
			instance.Connect();
			
			
		}
	}

}
