/*
 * Puts a button on cooldown. SetTimer starts a countdown only while the button is usable.
 * LateUpdate keeps the button disabled until the time passes and drains a fill image as it goes.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnCd : MonoBehaviour {

	// Use this for initialization
	public float timer, duration, startTimer;
    public int water, energy;
    public Button button;
    public Image image;
    public float CD_multiplier = 1f;
	void Start () {
        if (button == null)
        {
            button = transform.parent.GetComponent<Button>();
        }
    }
	
	// Update is called once per frame
	void LateUpdate () {
        if (timer > Time.time)
        {
            image.enabled = true;
            button.interactable = false;
        }
        else {
            button.interactable = true;
        }
        // With a duration of 4 and 1 s elapsed, the fill is 3/4 = 0.75. Once the time passes, the
        // value goes negative.
        image.fillAmount = (timer - Time.time) / duration ;
	}
   public void SetTimer(float xTime)//время в секундах
    {
        if(button.interactable)
        {
            // The input seconds are scaled: 10 × 0.5 gives 5 s.
            duration = xTime * CD_multiplier;
            startTimer = Time.time;
            timer = Time.time + duration;
        }

    }
}
