using UnityEngine;

/// <summary>
/// Keeps the current and previous game state. A game state change opens that state's pop-up
/// through SubMenuManager; a sound state plays that state's clip through SoundManager.
/// </summary>
public class GameManager : SingeltonBase<GameManager>
{
	public enum GameState
	{
		PLAYERSELECTIONMENU,
		LEVELSELECTIONMENU,
		GAMEPLAY,
		CAMERAROTATION,
		PAUSEMENU,
		PAUSED,
		LEVELCOMPLETE,
		LEVELFAIL,
		CRASHED,
		TIMEOVER,
		LEVELSKIP,
		LOCKEDLEVELUNLOCK,
		OUTOFCOINS,
		RATEUS,
		LEVELSETTINGS,
		THANKYOU,
		EPISODEUNLOCK,
		STORE,
		UNLOCKALLLEVELS,
		BUYMOREHINTS
	}

	/// <summary>
	/// Also the index into SoundManager.stateSounds.
	/// </summary>
	public enum SoundState
	{
		MENUSOUND,
		GAMEPLAYSOUND,
		BUTTONCLICKSOUND,
		LEVELCOMPLETIONSOUND,
		PLAYERATTACKSOUND,
		PLAYEREATSOUND,
		PLAYERHITSOUND,
		LAUGH_SOUND,
		THUDSOUND,
		THUNDERSOUND,
		HAMMERATTACK,
		PUNCHATTACK,
		PUNCHSOUND,
		STOMPSOUND,
		WINROARKONG,
		ALIENDEATH1,
		ALIENDEATH2
	}

	public GameState currentGameState;
	private GameState previousGameState;

	/// <summary>
	/// The previous state is recorded before SwitchMenu runs, since SwitchMenu reads it.
	/// </summary>
	public void ChangeState(GameState state)
	{
		previousGameState = currentGameState;
		currentGameState = state;
		SingeltonBase<SubMenuManager>.Instance.SwitchMenu(state);
	}

	public void ChangeState(SoundState state)
	{
		SingeltonBase<SoundManager>.Instance.playStateSound(state);
	}

	public void ChangeState(SoundState soundState, GameState gameState)
	{
		ChangeState(soundState);
		ChangeState(gameState);
	}

	public GameState GetCurrentGameState()
	{
		return currentGameState;
	}

	public GameState GetPreviousGameState()
	{
		return previousGameState;
	}

	public void AddCoins(int coins)
	{
		UserPrefs.totalCoins += coins;
	}

	/// <summary>
	/// Does not check the total, so callers check it first.
	/// </summary>
	public void SubtractCoins(int coins)
	{
		UserPrefs.totalCoins -= coins;
	}
}
