/*
 * Loads and shows AdMob banner, interstitial and interstitial video ads from one object that
 * persists across scenes. Awake keeps a single instance. Start creates all three ads and starts
 * loading them. The public show and hide methods are the entry points afterwards. Every load uses
 * a fresh request from createAdRequest. The two interstitials share one set of event handlers, and
 * the closed handler uses the sender to request a replacement for whichever one was just shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	/// <summary>
	/// Created in Start by RequestBanner; showB and HideBannerAds dereference it, so calling them
	/// before Start has run throws a NullReferenceException.
	/// </summary>
	BannerView bannerView;
	InterstitialAd interstitial;

	/// <summary>
	/// Second interstitial with its own ad unit; it is replaced by a new object each time it
	/// closes.
	/// </summary>
	InterstitialAd interstitialVideo;

	// Use this for initialization
	void Start ()
	{
		// Loading starts here because the show methods never load on demand; they only show an ad
		// that has already finished loading.
		RequestBanner ();
		RequestInterstitial ();
		RequestInterstitialVideo ();
	}
	/// <summary>
	/// Set by the first instance to run Awake and exposed through Instance.
	/// </summary>
	static GoogleMobileAdsDemoScript instance = null;

	public static GoogleMobileAdsDemoScript Instance {
		get {
			return instance;
		}
	}

	void Awake ()
	{
		// A second copy, such as one placed in a scene loaded later, destroys its whole GameObject
		// so only the first persists; the first survives scene changes through DontDestroyOnLoad.
		if (instance!= null && instance != this) {
			Destroy (gameObject);
		} else {
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
	}

	public void showB ()
	{
		bannerView.Show ();
	}

	public void HideBannerAds ()
	{
		bannerView.Hide ();
	}

	public void showI ()
	{
		ShowInterstitial ();
	}

	public void showIV ()
	{
		ShowInterstitialVideo ();
	}

	IEnumerator DisplayInterstitial ()
	{
	
		yield return new WaitForSeconds (2);
	

	}

	IEnumerator DisplayInterstitialVideo ()
	{

		yield return new WaitForSeconds (2);


	}



	void RequestInterstitialVideo ()
	{
		string interstitialUnitId = "YOUR_INTERSTITIAL_VIDEO_AD_UNIT_ID";
                                        
		// A new InterstitialAd is built on each request, so the handlers are attached to the fresh
		// object, and they are wired before LoadAd so no load event is missed.
		interstitialVideo = new InterstitialAd (interstitialUnitId);

		interstitialVideo.AdLoaded += HandleInterstitialLoaded;
		interstitialVideo.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitialVideo.AdOpened += HandleInterstitialOpened;
		interstitialVideo.AdClosing += HandleInterstitialClosing;
		interstitialVideo.AdClosed += HandleInterstitialClosed;
		interstitialVideo.AdLeftApplication += HandleInterstitialLeftApplication;
		interstitialVideo.LoadAd (createAdRequest ());


	}


	void RequestBanner ()
	{
		string appId = "YOUR_BANNER_AD_UNIT_ID";
		// Create a banner at the bottom of the screen.
		bannerView = new BannerView (appId, AdSize.SmartBanner,AdPosition.Bottom);

		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;

		// Load a banner ad.
		bannerView.LoadAd (createAdRequest ());
	}

	private void RequestInterstitial ()
	{
		string appId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		interstitial = new InterstitialAd (appId);

		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

		// Load an interstitial ad.
		interstitial.LoadAd (createAdRequest ());
	}

	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest ()
	{
		// Built fresh for each LoadAd call: it registers the simulator and one listed device as
		// test devices, adds a keyword, gender, birthday and child-directed flag for targeting,
		// and passes one extra key-value pair.
		return new AdRequest.Builder ()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();
	}

	private void ShowInterstitial ()
	{
		// A shown ad is used up; HandleInterstitialClosed requests the next one.
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
		} else {
			print ("Interstitial is not ready yet.");
		}
	}

	private void ShowInterstitialVideo ()
	{
		// When the video is not loaded this only logs; no new request is made here.
		if (interstitialVideo.IsLoaded ()) {
			interstitialVideo.Show ();
		} else {
			print ("Interstitial is not ready yet.");
		}
	}

	#region Banner callback handlers

	public void HandleAdLoaded (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleAdLoaded event received.");
	}

	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print ("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleAdOpened event received");
	}

	void HandleAdClosing (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleAdClosing event received");
	}

	public void HandleAdClosed (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleAdClosed event received");
	}

	public void HandleAdLeftApplication (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleAdLeftApplication event received");
	}

	#endregion

	#region Interstitial callback handlers

	/// <summary>
	/// Handlers in this region are attached to both interstitial and interstitialVideo, so sender
	/// is whichever of the two raised the event.
	/// </summary>
	public void HandleInterstitialLoaded (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialLoaded event received.");
	}

	/// <summary>
	/// A failed load is only logged; nothing here schedules another request.
	/// </summary>
	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialClosed event received");
		// Both interstitials share this handler, so the sender tells which one to request again.
		if (sender == interstitial) {
			RequestInterstitial ();
		} else {
			RequestInterstitialVideo ();
		}
	}

	public void HandleInterstitialLeftApplication (object sender, EventArgs args)
	{
		MonoBehaviour.print ("HandleInterstitialLeftApplication event received");
	}

	#endregion

}
