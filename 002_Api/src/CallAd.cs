/*
 * Keeps one interstitial ad loaded: Start requests it, and ShowInterstitial shows it only when
 * loaded, then loads a replacement.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class CallAd : MonoBehaviour {

	private InterstitialAd interstitial;

	void Start()
	{
		RequestInterstitial();
	}

    public void Ads()
    {
		ShowInterstitial();
	}

	public void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID";
		// Replaces any earlier ad object held in the field.
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}
	public void ShowInterstitial()
	{
		if (interstitial != null && interstitial.IsLoaded())
		{
			interstitial.Show();
			RequestInterstitial();
		}
	}


}
