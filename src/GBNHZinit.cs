/*
 * Starts the ad SDK with publisherId in Start and hands its bool result to onLoad listeners;
 * started stays null until then.
 */
using System;
using UnityEngine;
using Heyzap;

public class GBNHZinit : MonoBehaviour {
	static GBNHZinit instance;
	static event Action<bool> onLoad;
	public string publisherId;
	/// <summary>
	/// Null means Start has not run yet.
	/// </summary>
	bool? started;

	void Start(){
		instance = this;
		started = HeyzapAds.Start(publisherId);
		if(onLoad != null)
			onLoad(started.Value);
	}

	/// <summary>
	/// A listener added after the start is called at once.
	/// </summary>
	public static void AddOnLoadListener(Action<bool> listener){
		onLoad += listener;
		if(instance != null && instance.started.HasValue)
			listener(instance.started.Value);
	}

	public static void RemoveOnLoadListener(Action<bool> listener){
		onLoad -= listener;
	}
}
