/*
 * Component kept running in edit mode, storing an offset and child transforms.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Layout : MonoBehaviour {
	public float offset;
	private Transform[] childs;
}
