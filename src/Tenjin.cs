/*
 * Keeps one tracker per key, made on first request and reused after. Every instance is an
 * AndroidTenjin on its own hidden GameObject that survives scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Tenjin
{ 
	private static Dictionary<string, BaseTenjin> _instances = new Dictionary<string, BaseTenjin>();

	public delegate void DeferredDeeplinkDelegate(Dictionary<string, string> deferredLinkData);

	public static BaseTenjin getInstance(string apiKey)
	{
		if (!_instances.ContainsKey(apiKey))
		{
			_instances.Add(apiKey, createTenjin(apiKey, null));
		}
		return _instances[apiKey];
	}

	public static BaseTenjin getInstance(string apiKey, string sharedSecret)
	{
		// Secret-keyed instances use a separate key, e.g. "k" and "s" give "k.s", so the same
		// apiKey can yield two instances.
		string instanceKey = apiKey + '.' + sharedSecret;
		if (!_instances.ContainsKey(instanceKey))
		{
			_instances.Add(instanceKey, createTenjin(apiKey, sharedSecret));
		}
		return _instances[instanceKey];
	}

	private static BaseTenjin createTenjin(string apiKey, string sharedSecret)
	{
		GameObject GO = new GameObject("Tenjin");
		GO.hideFlags = HideFlags.HideAndDontSave;
		Object.DontDestroyOnLoad(GO);
		BaseTenjin returnInstance;
		
		returnInstance = GO.AddComponent<AndroidTenjin>();

		// A null secret picks the single-argument Init.
		if(sharedSecret!=null)
		{
			returnInstance.Init(apiKey, sharedSecret);
		}
		else
		{
			returnInstance.Init(apiKey);
		}
		return returnInstance;
	}
}
