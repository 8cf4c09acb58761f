/*
 * Runs a rate-us prompt. On waking, it mutes music if music is on and pauses the game through the
 * Manager object, if one exists. Yes opens the LevelRateUs menu from Resources. No saves the
 * choice, unmutes sound and music according to the saved prefs, plays a click and moves to level
 * complete when the previous state was gameplay or camera rotation.
 */
using UnityEngine;
using UnityEngine.UI;
using DanielLochner.Assets;

public class RateUsConfirmationListener : MonoBehaviour
{
    void Awake()
    {
        if (UserPrefs.isSound)
        {
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.MuteMusic();
        }

        // The first lookup keeps pauseGame from being called on a null object when no Manager
        // exists.
        if(GameObject.FindWithTag("Manager"))
            GameObject.FindWithTag("Manager").GetComponent<PauseResume>().pauseGame();
    }

	public void onBtnYes()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        Instantiate(Resources.Load("uGUIMenus/LevelRateUs")); 
        Destroy(this.gameObject);
    }

    public void onBtnNo()
    {
        UserPrefs.isRatesUS = true;                 //don't show the popup in the future
        UserPrefs.Save();
        

        if (UserPrefs.isSound)              //unmute sound
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }


        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

        // Both branches make the same change. Any other previous state is left as it is after the
        // click sound.
        if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.GAMEPLAY)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND,
                                                                GameManager.GameState.LEVELCOMPLETE);
        }
        else if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.CAMERAROTATION)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND,
                                                                        GameManager.GameState.LEVELCOMPLETE);
        }

        Destroy(this.gameObject);
    }
}
