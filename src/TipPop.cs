/*
 * Spawns a floating text tip from a Resources prefab under the scene object named Canvas and
 * animates it with DOTween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TipPop : MonoBehaviour {

	public static void GenerateTip(string str,float time)
	{
		GameObject t=(Resources.Load("tip") as GameObject);
		// GameObject.Find needs an active object named Canvas, and the prefab must carry a Text
		// component.
		GameObject g=GameObject.Instantiate(t, GameObject.Find("Canvas").transform);
		Text txt=g.GetComponent<Text>();
		txt.text=str;
		txt.transform.DOScale(0.55f,time);
		// Scaling to 0.55 and a 30-unit rise run together for time seconds; the move's completion
		// destroys the tip.
		txt.transform.DOLocalMove(txt.transform.localPosition+Vector3.up*30f,time).OnComplete(()=>{GameObject.Destroy(txt.gameObject);});
	}
    /// <summary>
    /// Same as GenerateTip but built from the noadtip prefab.
    /// </summary>
    public static void GenerateNoAdTip(string str, float time)
    {
        GameObject t = (Resources.Load("noadtip") as GameObject);
        GameObject g = GameObject.Instantiate(t, GameObject.Find("Canvas").transform);
        Text txt = g.GetComponent<Text>();
        txt.text = str;
        txt.transform.DOScale(0.55f, time);
        txt.transform.DOLocalMove(txt.transform.localPosition + Vector3.up * 30f, time).OnComplete(() => { GameObject.Destroy(txt.gameObject); });
    }
}
