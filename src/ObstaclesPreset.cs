/*
 * On Awake, may turn the preset around, fills every obstacle slot with a random prefab, and by
 * chance coinSpawnPossibility places coins as children, using champagne when the slot lies over 20
 * units below the last champagne x.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class ObstaclesPreset : MonoBehaviour {
	static List<GameObject> obstaclesToBatch = new List<GameObject>();

	public GameObject[] availableObstacles;
	public Transform[] obstaclesPoses;
	public Transform[] coinsPoses;

	void Awake(){
		// Turning before spawning means obstacle slots are read at their rotated world positions.
		if(Random.value<0.5f){
			transform.localEulerAngles += Vector3.up*180f;
		}
		foreach(Transform pos in obstaclesPoses){
			GameObject g = availableObstacles.RandomItem();
			GameObject obs = Instantiate(g,pos.position,g.transform.rotation);
			obs.transform.parent = transform;
		}
        
		if(Random.value < GameController.Instance.coinSpawnPossibility){
			foreach(Transform pos in coinsPoses){
				GameObject coin = GamePrefabs.Instance.coin;
				if(GameController.Instance.lastChampagnePos - 20 > pos.position.x){
					coin = GamePrefabs.Instance.champagne;
					GameController.Instance.lastChampagnePos = pos.position.x;
				}
				PlayerControl player = PlayerControl.Instance;
				// Speed equal to startSpeed gives 1.5; any ratio below 0.8 is held at 1.2.
				float multyplier = Mathf.Max((player.speed*1.5f)/player.startSpeed,1.2f);
				Vector3 coinPos = pos.localPosition.YZ(pos.localPosition.x*multyplier);

				GameObject coinObj = Instantiate(coin);
				coinObj.transform.parent = transform;
				coinObj.transform.localPosition = coinPos;
			}
		}
	}
}
