/*
 * Confirms a level skip: yes raises the current episode's unlock count, takes 200 coins, saves and
 * rebuilds the level selection menu, while cancel only returns to that state.
 */
using UnityEngine;
public class LockedLevelSkip : MonoBehaviour
{


    public void OnBtnCancel()
    {
		GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);

    }

    public void onBtnYes()
	{
		UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] + 1;
		GameManager.Instance.SubtractCoins (200);
		UserPrefs.Save ();
		Destroy (GameObject.FindGameObjectWithTag ("LevelSelectionMenu"));
		GameManager.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
		MenuManager.Instance.StartMenu ();
    }
}
