// Stand-in for the ad service: what a reward video pays.
using System;

namespace GoogleMobileAds.Api
{
	public class Reward : EventArgs
	{
	}
}
