// Stand-in for the ad service: only the bottom position.
namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Bottom
	}
}
