/*
 * Names one of the three coordinate axes as a serializable enum.
 */
using UnityEngine;

namespace RootMotion{
	[System.Serializable]
	public enum Axis{
		X, Y, Z
	}
}
