using UnityEngine;

/// <summary>
/// Shows the ads through the ad network and hands a finished video's reward to RewardManager.
/// </summary>
public class AdsManager : SingeltonBase<AdsManager>
{
	/// <summary>
	/// The reward follows Variables.videoAdRewardType, so callers set it first.
	/// </summary>
	public void ShowRewardedVideo()
	{
		AdNetwork.ShowRewardedVideo(OnRewardedVideoFinished);
	}

	void OnRewardedVideoFinished()
	{
		switch (Variables.videoAdRewardType)
		{
			case Variables.VideoAdReward.LEVEL_UNLOCK:
				SingletonForScripts<RewardManager>.Instance.AdBasedUnlockLevel();
				break;
			case Variables.VideoAdReward.FREE_COINS:
				SingletonForScripts<RewardManager>.Instance.CoinsRewardOnAd();
				break;
			case Variables.VideoAdReward.PLAYER_UNLOCK:
				SingletonForScripts<RewardManager>.Instance.PlayerUnlockAd();
				break;
		}
	}

	public void ShowLevelEndOrCategoryAd()
	{
		ShowInterstitial();
	}

	public void ShowLevelEndOrCategoryAdOnFail()
	{
		ShowInterstitial();
	}

	/// <summary>
	/// A player who bought the removal of ads gets none.
	/// </summary>
	void ShowInterstitial()
	{
		if (!UserPrefs.isIgnoreAds)
		{
			AdNetwork.ShowInterstitial();
		}
	}
}
