/*
 * Serializable record pairing a state type with length, start time and its main objects.
 */
using UnityEngine;

[System.Serializable]
public class GameState {
	public Type type;
	public float length;
	public float startTime;
	public GameObject[] mainObjects;
	
	public enum Type {
		Menu,
		Shop,
		Prepare,
		Run,
		Dead,
		RestartMenu,
		Pause,
		Win,
		LocationsShop
	}
}
