/*
 * Handles the buttons on a locked-level popup: cancel returns to level selection, the video
 * buttons set which reward a rewarded ad should grant, and the coin button buys an unlock.
 */
using UnityEngine;
public class LockedLevelScriptCoinVideo : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnBtnCancel()
    {
		GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
		Destroy(GameObject.FindGameObjectWithTag ("LockedLevelScriptCoinVideo"));

    }

    public void OnBtnVideo()
    {
		
		// Records the reward kind in Variables before the ad is shown; unlike the texture button,
		// this popup is left open.
		Variables.videoAdRewardType = Variables.VideoAdReward.LEVEL_UNLOCK;
		AdsManager.Instance.ShowRewardedVideo();
    }

	public void OnTextureBtnVideo()
	{
		Variables.videoAdRewardType = Variables.VideoAdReward.PLAYER_UNLOCK;
		AdsManager.Instance.ShowRewardedVideo();
		Destroy(GameObject.FindGameObjectWithTag ("LockedLevelScriptCoinVideo"));
	}
    public void onBtnCoin()
	{
		// With 200 or more coins, raises the current episode's unlock count by one (episode 1 uses
		// index 0), logs, subtracts and saves, then rebuilds the level menu.
		if (UserPrefs.totalCoins >= 200) {

			GAManager.Instance.LogResourceEvent (true, "Coin", 200f, "Coin", "Coin");
			UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] + 1;
			GameManager.Instance.SubtractCoins (200);
			UserPrefs.Save ();
			Destroy (GameObject.FindGameObjectWithTag ("LevelSelectionMenu"));
			GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
			if (GameObject.FindGameObjectWithTag ("LevelFail")) {
				Destroy (GameObject.FindGameObjectWithTag ("LevelFail"));

			}
			Destroy (GameObject.FindGameObjectWithTag ("LockedLevelScriptCoinVideo"));
			MenuManager.Instance.StartMenu ();


		} else {
			GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.OUTOFCOINS);
		}
    }
}
