/*
 * Once DelayedFlyAway is called, the coin waits flyDelay seconds and then rises at flySpeed units
 * per second every frame while its coroutine runs.
 */
using UnityEngine;
using System.Collections;

public class Coin : MonoBehaviour {
	public float flyDelay = 0.5f;
	public float flySpeed = 10f;

	public void DelayedFlyAway(){
		StartCoroutine(FlyAway());
	}

	IEnumerator FlyAway(){
		yield return new WaitForSeconds(flyDelay);
		while(true){
			transform.position += Vector3.up*flySpeed*Time.deltaTime;
			yield return null;
		}
	}
}
