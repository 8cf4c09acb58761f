using UnityEngine;

/// <summary>
/// The saved settings and progress, read from PlayerPrefs on first use. Changes stay in memory
/// until Save writes them back.
/// </summary>
public static class UserPrefs
{
	/// <summary>
	/// A build setting, not saved.
	/// </summary>
	public const bool isAmazonBuild = false;

	public static int currentLevel;
	/// <summary>
	/// One-based, so episode 1 uses unlockLevelsArrays[0].
	/// </summary>
	public static int currentEpisode;
	public static int currentPlayer;
	public static int totalCoins;
	/// <summary>
	/// The number of unlocked levels of each episode; the game has one episode.
	/// </summary>
	public static int[] unlockLevelsArrays;
	/// <summary>
	/// One bit per player, bit i set when player i is unlocked; player 0 is unlocked from the start.
	/// </summary>
	public static int unlockedPlayers;
	public static bool isSound;
	public static bool isMusic;
	public static bool isTutorialFinished;
	public static bool isRatesUS;
	public static bool isIgnoreAds;

	/// <summary>
	/// The same value as currentPlayer, under the name the texture scripts use.
	/// </summary>
	public static int playerID
	{
		get { return currentPlayer; }
	}

	static UserPrefs()
	{
		currentLevel = PlayerPrefs.GetInt("currentLevel", 0);
		currentEpisode = PlayerPrefs.GetInt("currentEpisode", 1);
		currentPlayer = PlayerPrefs.GetInt("currentPlayer", 0);
		totalCoins = PlayerPrefs.GetInt("totalCoins", 0);
		unlockLevelsArrays = new int[1];
		for (int i = 0; i < unlockLevelsArrays.Length; i++)
		{
			unlockLevelsArrays[i] = PlayerPrefs.GetInt("unlockLevels" + i, 1);
		}
		unlockedPlayers = PlayerPrefs.GetInt("unlockedPlayers", 1);
		isSound = PlayerPrefs.GetInt("isSound", 1) == 1;
		isMusic = PlayerPrefs.GetInt("isMusic", 1) == 1;
		isTutorialFinished = PlayerPrefs.GetInt("isTutorialFinished", 0) == 1;
		isRatesUS = PlayerPrefs.GetInt("isRatesUS", 0) == 1;
		isIgnoreAds = PlayerPrefs.GetInt("isIgnoreAds", 0) == 1;
	}

	public static void Save()
	{
		PlayerPrefs.SetInt("currentLevel", currentLevel);
		PlayerPrefs.SetInt("currentEpisode", currentEpisode);
		PlayerPrefs.SetInt("currentPlayer", currentPlayer);
		PlayerPrefs.SetInt("totalCoins", totalCoins);
		for (int i = 0; i < unlockLevelsArrays.Length; i++)
		{
			PlayerPrefs.SetInt("unlockLevels" + i, unlockLevelsArrays[i]);
		}
		PlayerPrefs.SetInt("unlockedPlayers", unlockedPlayers);
		PlayerPrefs.SetInt("isSound", isSound ? 1 : 0);
		PlayerPrefs.SetInt("isMusic", isMusic ? 1 : 0);
		PlayerPrefs.SetInt("isTutorialFinished", isTutorialFinished ? 1 : 0);
		PlayerPrefs.SetInt("isRatesUS", isRatesUS ? 1 : 0);
		PlayerPrefs.SetInt("isIgnoreAds", isIgnoreAds ? 1 : 0);
		PlayerPrefs.Save();
	}
}
