using UnityEngine;

public class PlayerControl : MonoBehaviour {
	static PlayerControl instance;
	public static PlayerControl Instance{
		get{
			if(instance==null){
				instance = FindObjectOfType<PlayerControl>();
			}
			return instance;
		}
	}
	public float startSpeed = 10f;
	public float speed;
	bool isDead;
	float startX;

	void Awake(){
		speed = startSpeed;
		startX = transform.position.x;
	}

	void Update(){
		// The runner goes toward -x.
		if(!isDead)
			transform.position += Vector3.left*speed*Time.deltaTime;
	}

	/// <summary>
	/// Ends the run once: counts the try and keeps the best distance in whole units.
	/// </summary>
	public void Die(){
		if(isDead)
			return;
		isDead = true;
		PlayerPrefs.SetInt("totalTries", PlayerPrefs.GetInt("totalTries") + 1);
		int distance = (int)(startX - transform.position.x);
		if(distance > PlayerPrefs.GetInt("bestRace"))
			PlayerPrefs.SetInt("bestRace", distance);
	}
}
