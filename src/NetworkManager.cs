/*
 * IsInternetConnection reports whether a carrier or local network route exists; CheckForConnection
 * is a coroutine that starts a Ping and yields every 0.1 seconds for five seconds.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 负责网络连接;
/// </summary>
public class NetworkManager
{
	public NetworkManager ()
	{
	}
	//网络是否可达;
	public static bool IsInternetConnection ()
	{
		bool isConnect = false;
		// Reachability only says a network is available, not that a server answers.
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
			isConnect = true;
		}
		return isConnect;
	}
    //网络连通性检测;
    public static IEnumerator CheckForConnection()
    {
        Ping png = new Ping("8.8.8.8");
        float startTime = Time.time;
        while (Time.time < startTime + 5)
        {
            yield return new WaitForSeconds(0.1f);
        }
    }   
}
