/*
 * On Awake, switches on each object listed in ads, skipping null slots.
 */
using UnityEngine;

public class AdsActivator : MonoBehaviour
{
    public bool destroy;
    public GameObject[] ads;
    private void Awake(){
        for (int i = 0; i < ads.Length; i++)
        {
            if(ads[i] != null){
                ads[i].SetActive(true);
            }
        }
    }
}
