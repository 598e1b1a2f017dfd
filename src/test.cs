/*
 * Component exposing a Text field and holding a static and an instance AndroidJavaObject
 * reference.
 */
using UnityEngine;
using UnityEngine.UI;
public class test : MonoBehaviour
{

	private static AndroidJavaObject _currentActivity = null;
    public Text text;
    private AndroidJavaObject jo;
	// Use this for initialization
	void Awake ()
	{
      
    }
	
	
    void getData()
    {
      
    }

}
