using System;
using UnityEngine;
using GoogleMobileAds.Api;
/// <summary>
/// Loads one top-anchored banner when Start runs. The event handlers only log.
/// </summary>
public class Banner : MonoBehaviour {

	private BannerView bannerView;

	// Use this for initialization
	public void Start () {
		string appId = "ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX";
		// Initialize runs before the first load request is made.
		MobileAds.Initialize (appId);
		RequestBanner();
	}

	private void RequestBanner()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_UNIT_ID";

		// Create a 320x50 banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		// Register for ad events.
		this.bannerView.OnAdLoaded += this.HandleOnAdLoaded;
		// A failed load is only logged with its message. No retry follows.
		this.bannerView.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
		this.bannerView.OnAdOpening += this.HandleOnAdOpened;
		this.bannerView.OnAdClosed += this.HandleOnAdClosed;
		this.bannerView.OnAdLeavingApplication += this.HandleOnAdLeavingApplication;
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}

	//Called when an ad request has successfully loaded.
	public void HandleOnAdLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received");
	}

	// Called when an ad request failed to load.
	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "
							+ args.Message);
	}

	// Called when an ad is clicked.
	public void HandleOnAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}

	// Called when the user returned from the app after an ad click.
	public void HandleOnAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}

	// Called when the ad click caused the user to leave the application.
	public void HandleOnAdLeavingApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeavingApplication event received");
	}

	/// <summary>
	/// Precondition: Start has run, since bannerView is assigned only in RequestBanner. Calling
	/// this earlier throws NullReferenceException.
	/// </summary>
	public void DestroyAd()
	{
		bannerView.Destroy();
	}
}
