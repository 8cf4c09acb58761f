/*
 * Shows and removes the popup menus tied to game states. SwitchMenu is given the new state and
 * first calls DestoryPreviousMenu with GameManager's previous state, which removes that state's
 * popup by tag. It then creates the new state's prefab from the uGUIMenus resources folder, or for
 * level complete and level fail asks AdsManager for an ad instead. Creation and removal are linked
 * only through tags, so each prefab's root must carry the tag searched for its state, or its popup
 * stays on screen.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SubMenuManager : SingeltonBase<SubMenuManager>  {


	// Use this for initialization
	void Start () {

        
    }
    

    public void SwitchMenu(GameManager.GameState currentGameState)
    {
        // Removal runs before creation, so if the previous and new state are both CRASHED, the old
        // LevelCrash popup is destroyed and a single fresh one is made instead of two stacking.
        DestoryPreviousMenu(SingeltonBase<GameManager>.Instance.GetPreviousGameState());

        switch (currentGameState)
        {
            // Level complete and level fail open no popup here; only an ad is requested, and the
            // next switch removes nothing for them.
            case GameManager.GameState.LEVELCOMPLETE:
                SingeltonBase<AdsManager>.Instance.ShowLevelEndOrCategoryAd();
                break;

            case GameManager.GameState.LEVELFAIL:
                SingeltonBase<AdsManager>.Instance.ShowLevelEndOrCategoryAdOnFail();
                break;

            case GameManager.GameState.CRASHED:
                Object.Instantiate(Resources.Load("uGUIMenus/LevelCrash"));
                break;
            case GameManager.GameState.LEVELSKIP:
                Object.Instantiate(Resources.Load("uGUIMenus/LevelSkip"));
                break;
            case GameManager.GameState.OUTOFCOINS:
                Object.Instantiate(Resources.Load("uGUIMenus/LevelOutOfCoins"));
                break;
			case GameManager.GameState.TIMEOVER:
				Object.Instantiate(Resources.Load("uGUIMenus/LevelOutOfFuel"));
			break;
            // The rate prompt appears only while UserPrefs.isRatesUS is false, and
            // DestoryPreviousMenu has no removal case for it.
            case GameManager.GameState.RATEUS:
                if (UserPrefs.isRatesUS==false)
                {
                    Object.Instantiate(Resources.Load("uGUIMenus/RateUsConfirmation"));
                }
                break;
            case GameManager.GameState.LEVELSETTINGS:
                Object.Instantiate(Resources.Load("uGUIMenus/LevelSettings"));
                break;
            case GameManager.GameState.PAUSEMENU:
                Object.Instantiate(Resources.Load("uGUIMenus/PauseMenu"));
                break;
            case GameManager.GameState.THANKYOU:
                Object.Instantiate(Resources.Load("uGUIMenus/LevelThankyou"));
                break;
            case GameManager.GameState.EPISODEUNLOCK:
                Object.Instantiate(Resources.Load("uGUIMenus/LevelUnlockEpisode"));
                break;
			// Coming from THANKYOU no new store is created, yet the Store:Open design event below
			// is still logged on every entry to this state.
			case GameManager.GameState.STORE:
                    if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.THANKYOU)
                    {
						Object.Instantiate(Resources.Load("uGUIMenus/StoreMenu"));
                    }

					SingeltonBase<GAManager>.Instance.LogDesignEvent("Store:Open");
			break;

            case GameManager.GameState.GAMEPLAY:
			break;

            case GameManager.GameState.UNLOCKALLLEVELS:
			Object.Instantiate(Resources.Load("uGUIMenus/UnlockAllLevels"));
			break;

			case GameManager.GameState.LOCKEDLEVELUNLOCK:
                Object.Instantiate(Resources.Load("uGUIMenus/LockedLevelSkipCoinVideo"));
			break;

            // PAUSED shows the ParkingAchieved prefab, and DestoryPreviousMenu has no case for
            // PAUSED.
            case GameManager.GameState.PAUSED:

                    Instantiate(Resources.Load("uGUIMenus/ParkingAchieved"));
			break;
			case GameManager.GameState.BUYMOREHINTS:
			break;
        }
    }

    /// <summary>
    /// Finds the popup for the given state by its tag and destroys it; most cases do nothing when
    /// no object has that tag, and states without a case are ignored.
    /// </summary>
    public void DestoryPreviousMenu(GameManager.GameState previousGameState)
    {
        switch (previousGameState)
        {
            case GameManager.GameState.LEVELCOMPLETE:
                break;
            case GameManager.GameState.CRASHED:
                GameObject crashObj = GameObject.FindWithTag("LevelCrash");

                if (crashObj != null)
                {
                    Destroy(crashObj);
                }
                break;
            case GameManager.GameState.LEVELSKIP:
                GameObject skipObj = GameObject.FindWithTag("LevelSkip");

                if (skipObj != null)
                {
                    Destroy(skipObj);
                }
                break;
            case GameManager.GameState.OUTOFCOINS:
                GameObject outOfCoinsObj = GameObject.FindWithTag("LevelOutOfCoins");

                if (outOfCoinsObj != null)
                {
                    Destroy(outOfCoinsObj);
                }
                break;
            case GameManager.GameState.TIMEOVER:
			GameObject outOfFuelObj = GameObject.FindWithTag ("LevelOutOfFuel");

                if (outOfFuelObj != null)
                {
                    Destroy(outOfFuelObj);
                }
                break;
            case GameManager.GameState.RATEUS:
                break;
            case GameManager.GameState.LEVELSETTINGS:
                GameObject settingsObj = GameObject.FindWithTag("LevelSettings");

                if (settingsObj != null)
                {
                    Destroy(settingsObj);
                }
                break;
			// The pause menu is removed by the LevelExit tag, not a PauseMenu tag, so the
			// PauseMenu prefab root must carry LevelExit.
			case GameManager.GameState.PAUSEMENU:
				GameObject levelExit = GameObject.FindWithTag("LevelExit");

                if (levelExit != null)
                {
					Destroy(levelExit);
                }
				break;
            case GameManager.GameState.THANKYOU:
			GameObject thankyouObj = GameObject.FindWithTag ("LevelThankyou");

                if (thankyouObj != null)
                {
                    Destroy(thankyouObj);
                }
                break;
            case GameManager.GameState.EPISODEUNLOCK:
			GameObject episodeUnlock = GameObject.FindWithTag ("LevelUnlockEpisode");

                if (episodeUnlock != null)
                {
                    Destroy(episodeUnlock);
                }

                break;
			case GameManager.GameState.STORE:
			GameObject store = GameObject.FindWithTag ("StoreMenu");

                if (store != null)
                {
                    Destroy(store);
                }
				break;
			case GameManager.GameState.UNLOCKALLLEVELS:
				GameObject unlockAllLevels = GameObject.FindWithTag("UnlockAllLevels");
				Destroy(unlockAllLevels);
			break;
			// PlayerSelectionButtonFunctions.Back destroys an object tagged
			// LockedLevelScriptCoinVideo instead.
			case GameManager.GameState.LOCKEDLEVELUNLOCK:
                break;
        }
    }

	public void EnableBackground(){
			
		GameObject background = GameObject.FindWithTag ("SubMenuBackground");

		if (background != null) {
		}
	}
}
