// Stand-in for the ad network SDK: a rewarded video reports finished at once through its callback;
// an interstitial shows nothing and is only counted.
using System;

public static class AdNetwork
{
	public static int interstitialShows;

	public static void ShowRewardedVideo(Action onFinished)
	{
		onFinished();
	}

	public static void ShowInterstitial()
	{
		interstitialShows++;
	}
}
