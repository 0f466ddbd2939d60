/*
 * Trigger handler that ignores contacts before coolDownTime, destroys any collider not tagged
 * "hand" and calls PlayerControl.Instance.Die; hand contacts kill at most once every five seconds.
 */
using UnityEngine;

public class obser : MonoBehaviour {

	public bool shield;

	public float lastHandFail;
	public float coolDownTime;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider coll)
	{
		if (Time.time < coolDownTime)
			return;
		Debug.Log(coll.gameObject.name);
		if (!coll.CompareTag("hand"))
		{
			Destroy(coll.gameObject);
		}
		else
		{
			if (lastHandFail + 5 > Time.time)
				return;
			lastHandFail = Time.time;
		}
		PlayerControl.Instance.Die();
	}
}
