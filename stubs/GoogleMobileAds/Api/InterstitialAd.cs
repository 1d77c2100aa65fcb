// Stand-in for the ad service: a full screen ad that loads at once and unloads when shown.
namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			loaded = false;
		}
	}
}
