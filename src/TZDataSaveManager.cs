/*
 * Scene singleton set in Awake; Instance is null before then and the last awakened copy wins. Add
 * forwards amounts to its dataController; CheckPay stores an ID and invokes WaitCheck after two
 * seconds.
 */
using UnityEngine;

public class TZDataSaveManager : MonoBehaviour 
{
	private static TZDataSaveManager _instance;
	private string checkId=string.Empty;
	public int shopID;
	public bool isSuccess=false;
	public static TZDataSaveManager Instance
	{
		get{
			return _instance;
		}
	}

	public UI_DataController dataController;
	// Use this for initialization
	void Awake () {

		_instance=this;
	}
	public void Add(double num)
	{
		Instance.dataController.Add(num);
	}

	void Start () {

	}

	void ReCheck()
	{
	}

	public void CheckPay(string id)
	{
		checkId=id;
		Invoke("WaitCheck",2f);
	}

	void WaitCheck()
	{
	}
}
