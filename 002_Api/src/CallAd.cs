using UnityEngine;
using GoogleMobileAds.Api;
public class CallAd : MonoBehaviour {

	private InterstitialAd interstitial;

    public void Ads()
    {
		ShowInterstitial();
	}

	private void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_UNIT_ID";
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}
	private void ShowInterstitial()
	{
		// Nothing is shown if no ad exists yet or it has not finished loading.
		if (interstitial != null && interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}


}
