/*
 * Holds transform references for one block, links a previous block, and caches the player's
 * transform on Start.
 */
using UnityEngine;

public class EndBlock : MonoBehaviour {
	public Transform imEnder;
	public EndBlock previousBlock;
	public Transform obstPos;
	public Transform[] obstaclesPositions;
	private Transform player;
	void Start(){
		this.player = PlayerControl.Instance.transform;
	}
}
