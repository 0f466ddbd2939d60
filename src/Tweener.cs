/*
 * Pulses the x and y scale around sizeDelta with a cosine wave of the given amplitude and speed.
 * By default it runs on real time.
 */
using UnityEngine;

public class Tweener : MonoBehaviour
{
	public float amplitude;
	public Vector2 sizeDelta;
	public bool ignoreTimeScale = true;
	public float speed = 1f;
	
	void OnValidate()
	{
		// Captures the edited scale as the base; converting Vector2 back to localScale sets z to
		// 0.
		sizeDelta = transform.localScale;
	}
	
	void Update()
	{
		transform.localScale = sizeDelta + Vector2.one * amplitude * Mathf.Cos((ignoreTimeScale ? Time.realtimeSinceStartup : Time.time) * speed);
	}
}
