/*
 * Stretches child _Sprite vertically when height-to-width ratio reaches 1.78; narrower screens
 * keep its scale.
 */
using UnityEngine;


	public class BackgroundAdapt : MonoBehaviour  
	{

		void Start ()
		{
			float ratio=(float)Screen.height/(float)Screen.width;
			float newHeight=3.6842096f*(ratio-1.78f)+1f;
			if(newHeight>=1f)
				transform.Find("_Sprite").localScale= new Vector3(1f,newHeight,1f);
			
		}
}
