// Stand-in for the Google Mobile Ads plug-in (namespace GoogleMobileAds.Api), an ad service that is not
// rebuilt here: no ad is fetched or drawn. Loading marks an ad loaded; showing one prints it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Bottom }

	public enum Gender { Male }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice(string deviceId) => this;
			public Builder AddKeyword(string keyword) => this;
			public Builder SetGender(Gender gender) => this;
			public Builder SetBirthday(DateTime birthday) => this;
			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) => this;
			public Builder AddExtra(string key, string value) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	public abstract class Ad
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		protected readonly string adUnitId;
		protected bool loaded;

		protected Ad(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		// The ad opens, and the player closes it at once.
		protected void OpenAndClose()
		{
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosing?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class BannerView : Ad
	{
		public bool Shown { get; private set; }
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { }

		public void Show()
		{
			Shown = true;
			MonoBehaviour.print("ad: banner " + adUnitId + " shows");
		}

		public void Hide() => Shown = false;
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId) : base(adUnitId) { }
		public bool IsLoaded() => loaded;

		// It is no longer loaded once shown.
		public void Show()
		{
			MonoBehaviour.print("ad: interstitial " + adUnitId + " shows");
			OpenAndClose();
			loaded = false;
		}
	}
}
