using UnityEngine;

public class Customizer : MonoBehaviour {
	public GameObject[] skins;

	/// <summary>
	/// Shows the skin of that index and hides the others.
	/// </summary>
	public void SetSkin(int index){
		for(int i = 0; i < skins.Length; i++){
			skins[i].SetActive(i == index);
		}
	}
}
