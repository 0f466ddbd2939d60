using UnityEngine;

public class GameController : MonoBehaviour {
	static GameController instance;
	public static GameController Instance{
		get{
			if(instance==null){
				instance = FindObjectOfType<GameController>();
			}
			return instance;
		}
	}
	public int eggAmountMax;
	public int rewardEggs = 100;
	public float coinSpawnPossibility = 0.5f;
	public float lastChampagnePos;

	void Awake(){
		// Same key and first-run default as menuControler.
		eggAmountMax = PlayerPrefs.GetInt("eggs", 8500);
	}

	/// <summary>
	/// Spends price eggs when there are enough; otherwise nothing changes and false is returned.
	/// </summary>
	public bool Buy(int price){
		if(eggAmountMax < price)
			return false;
		eggAmountMax -= price;
		PlayerPrefs.SetInt("eggs", eggAmountMax);
		return true;
	}

	public void Reward(){
		eggAmountMax += rewardEggs;
		PlayerPrefs.SetInt("eggs", eggAmountMax);
	}
}
