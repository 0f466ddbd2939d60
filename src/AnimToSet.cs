/*
 * Holds an Animator, a parameter name and bool, int and float values together.
 */
using UnityEngine;


struct AnimToSet
{
	public Animator animator;
	public string name;
	public bool boolValue;
	public int intValue;
	public float floatValue;
}
