/*
 * Click shows the loading object and creates a GBNHZshowReward object that points back to this
 * button; EndLoading hides the loading object again.
 */
using UnityEngine;

public class GBNHZbtnReward : MonoBehaviour {
	public GameObject loading;

	public void Click(){
		loading.SetActive(true);
		GBNHZshowReward reward = new GameObject("GBNHZshowReward").AddComponent<GBNHZshowReward>();
		reward.btn = gameObject;
	}

	public void EndLoading(){
		loading.SetActive(false);
	}
}
