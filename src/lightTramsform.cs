/*
 * Pulses the scale between its start value and a uniform 0.012. forceAmount ramps 0→1→0 at 2 per
 * second, so one full cycle takes about one second.
 */
using UnityEngine;

public class lightTramsform : MonoBehaviour {

	// Use this for initialization
    bool isDown;
    float forceAmount;
    float forceFactor;
    Vector3 startScale;

    void Start () {
        startScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (!isDown)
        {
            forceAmount += Time.deltaTime * 2;

            if (forceAmount >= 1)
            {
                isDown = !isDown;
            }
        }
        else {
            forceAmount -= Time.deltaTime * 2;
            
            if (forceAmount <=0)
            {
                isDown = !isDown;
            }
        }
        // Lerp clamps its factor to [0,1], so any overshoot within a frame does not overshoot the
        // scale.
        transform.localScale = Vector3.Lerp(startScale, new Vector3(0.012f, 0.012f, 0.012f), forceAmount);
    }
}
