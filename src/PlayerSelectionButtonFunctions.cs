/*
 * Button handlers for the player selection menu. Play and Back request the click sound, start the
 * fade effect, and after Variables.fadding_time seconds move MenuManager to the next or previous
 * menu. Back first destroys any object tagged LockedLevelScriptCoinVideo. WatchVideoAd sets the
 * reward type to free coins before asking AdsManager for a rewarded video.
 */
using UnityEngine;

public class PlayerSelectionButtonFunctions : MonoBehaviour {

    public void Play()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        SingletonForScripts<FaddingMenu>.Instance.FadeInOutEffect();

        Invoke("SwitchNextMenuInvoke", Variables.fadding_time);
    }

    public void Back()
    {
        if (GameObject.FindWithTag("LockedLevelScriptCoinVideo")) {
			Destroy (GameObject.FindWithTag ("LockedLevelScriptCoinVideo"));
		}
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        SingletonForScripts<FaddingMenu>.Instance.FadeInOutEffect();

        Invoke("SwitchPreviousMenuInvoke", Variables.fadding_time);
    }

    void SwitchNextMenuInvoke()
    {
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
    }

    void SwitchPreviousMenuInvoke()
    {
        SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
    }

	public void WatchVideoAd(){

		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		Variables.videoAdRewardType = Variables.VideoAdReward.FREE_COINS;
		SingeltonBase<AdsManager>.Instance.ShowRewardedVideo ();
	}

}
