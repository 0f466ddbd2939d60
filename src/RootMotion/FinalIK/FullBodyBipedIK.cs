/*
 * Serializable enums naming a full-body biped's nine effectors and four limb chains.
 */
using System;
using UnityEngine;

namespace RootMotion.FinalIK {

	[Serializable]
	public enum FullBodyBipedEffector {
		Body,
		LeftShoulder,
		RightShoulder,
		LeftThigh,
		RightThigh,
		LeftHand,
		RightHand,
		LeftFoot,
		RightFoot,
	}

	[Serializable]
	public enum FullBodyBipedChain {
		LeftArm,
		RightArm,
		LeftLeg,
		RightLeg
	}
}
