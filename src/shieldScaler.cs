/*
 * Pulses the object's scale back and forth between its starting scale and a uniform 1.8.
 */
using UnityEngine;

public class shieldScaler : MonoBehaviour {

	bool isDown;
	float forceAmount;
	float forceFactor;
	Vector3 startScale;

	// Use this for initialization
	void Start () {
		startScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if (!isDown) {
			// At 2 per second, forceAmount goes from 0 to 1 in half a second.
			forceAmount += Time.deltaTime * 2;
			if (forceAmount >= 1)
				isDown = !isDown;
		} else {
			forceAmount -= Time.deltaTime * 2;
			if (forceAmount <= 0)
				isDown = !isDown;
		}
		// forceAmount can overshoot 1 or dip below 0 by one frame's step; Vector3.Lerp clamps it
		// to that range.
		transform.localScale = Vector3.Lerp (startScale, new Vector3 (1.8f, 1.8f, 1.8f), forceAmount);
	}
}
