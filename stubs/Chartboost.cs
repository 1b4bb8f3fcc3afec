// Stand-in for the ad network's plugin: no ad network here, so showing an ad prints a line.
using System;

public static class Chartboost
{
	public static void ShowInterstitial()
	{
		Console.WriteLine("[ad] an interstitial ad shows");
	}
}
