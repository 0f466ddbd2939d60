/*
 * On Awake picks a random material from the list, if there is one, and applies it to the renderer.
 * SetMaterial also records the material in appliedMaterial.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class RandomTexture : MonoBehaviour 
{

	public Material[] materials;
	public Material appliedMaterial;
	private Renderer renderer;
	
	// Use this for initialization
	void Awake () 
	{
		
		
		renderer = GetComponent<Renderer>();
		if (materials != null && materials.Length > 0)
		{
			SetMaterial(materials.RandomItem());
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void SetMaterial(Material mat)
	{
		appliedMaterial = mat;
		renderer.material = mat;
	}
}
