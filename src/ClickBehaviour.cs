using UnityEngine;
using UnityEngine.UI;

public class ClickBehaviour : MonoBehaviour {

	public GameObject clickObject;
	public string clickFunction = "Click";



	void Start () {
	}

	public void PerformClick() {
		// BroadcastMessage calls clickFunction on clickObject and all its children; without a
		// receiver, Unity logs an error.
		clickObject.BroadcastMessage(clickFunction);
	}

	// Update is called once per frame
	void Update () {
	}

}
