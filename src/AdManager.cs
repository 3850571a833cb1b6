using UnityEngine;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour {

	// The Mobile Ads test banner unit.
	const string adUnitId = "ca-app-pub-3940256099942544/6300978111";

	BannerView bannerView;

	void Start () {
		bannerView = new BannerView (adUnitId, AdPosition.Bottom);
		bannerView.LoadAd (new AdRequest ());
	}

	public void HideBanner()
	{
		// Start must run first; until then bannerView is null.
		bannerView.Hide ();
	}
}
