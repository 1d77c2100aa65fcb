// Stand-in for the ad service: a banner is only a visible flag.
namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		public bool visible;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		public void Show()
		{
			visible = true;
		}

		public void Hide()
		{
			visible = false;
		}
	}
}
