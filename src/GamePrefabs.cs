/*
 * Scene component that serves prefab references to other code through a lazily found static
 * Instance.
 */
using UnityEngine;

public class GamePrefabs : MonoBehaviour {
	static GamePrefabs instance;
	public static GamePrefabs Instance{
		get{
			// Searches the scene only while no instance is cached.
			if(instance==null){
				instance = FindObjectOfType<GamePrefabs>();
			}
			return instance;
		}
	}
	public GameObject coin;
	public GameObject[] coinsPresets;
	public GameObject champagne;
	public EndBlock[] blocks;
	public GameObject[] obstacles, obstaclesPresets;
	public GameObject cloud;
	public GameObject star;
	public GameObject heart;
}
