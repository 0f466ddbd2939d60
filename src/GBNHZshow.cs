using UnityEngine;
using Heyzap;

public class GBNHZshow : MonoBehaviour {
	static GBNHZshow instance;
	public static GBNHZshow Instance{
		get{
			if(instance==null){
				instance = FindObjectOfType<GBNHZshow>();
			}
			return instance;
		}
	}

	void Start(){
		// An interstitial can be fetched once the ad SDK has started.
		GBNHZinit.AddOnLoadListener(OnAdsLoad);
	}

	void OnDestroy(){
		GBNHZinit.RemoveOnLoadListener(OnAdsLoad);
	}

	void OnAdsLoad(bool ok){
		HZInterstitialAd.Fetch();
	}

	public void Show(string tag){
		HZInterstitialAd.Show(tag);
		HZInterstitialAd.Fetch();
	}
}
