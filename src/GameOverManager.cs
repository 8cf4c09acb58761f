using UnityEngine;

/// <summary>
/// Lives on the main camera and ends the level, won or lost.
/// </summary>
public class GameOverManager : MonoBehaviour
{
	/// <summary>
	/// Winning the last unlocked level of the episode unlocks the next one. The rate-us prompt
	/// comes first until the player has answered it.
	/// </summary>
	public void LevelComplete()
	{
		Variables.isLevelComplete = true;
		Variables.isLevelEnd = true;
		int episode = UserPrefs.currentEpisode - 1;
		if (UserPrefs.currentLevel == UserPrefs.unlockLevelsArrays[episode] - 1)
		{
			UserPrefs.unlockLevelsArrays[episode]++;
		}
		UserPrefs.Save();
		Instantiate(Resources.Load("uGUIMenus/LevelComplete"));
		if (!UserPrefs.isRatesUS)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.RATEUS);
		}
		else
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
		}
	}

	public void LevelFail()
	{
		Variables.isLevelFail = true;
		Variables.isLevelEnd = true;
		Instantiate(Resources.Load("uGUIMenus/LevelFail"));
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LEVELFAIL);
	}
}
