// Stand-in for the Mobile Ads plug-in (GoogleMobileAds.Api): a banner that only says when it is
// shown and hidden. No ad is requested.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class CustomNativeEventArgs : EventArgs { }

	public class BannerView
	{
		readonly AdPosition position;
		public BannerView(string adUnitId, AdPosition position) { this.position = position; }
		public void LoadAd(AdRequest request) { Console.WriteLine("Banner shown at " + position); }
		public void Hide() { Console.WriteLine("Banner hidden"); }
	}
}
