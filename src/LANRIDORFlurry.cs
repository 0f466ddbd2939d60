using UnityEngine;
using System.Collections.Generic;

public class LANRIDORFlurry : MonoBehaviour {
	static LANRIDORFlurry instance;
	public static LANRIDORFlurry Instance{
		get{
			if(instance==null){
				instance = FindObjectOfType<LANRIDORFlurry>();
			}
			return instance;
		}
	}

	/// <summary>
	/// Records the event key with value as its one parameter.
	/// </summary>
	public void pSetEventKeyVal(string key, string value){
		Analytics.AnalyticsAgent.LogEvent(key, new Dictionary<string, string>{{key, value}});
	}
}
