using UnityEngine;

/// <summary>
/// Lives on the PlayerSelectionMenu.
/// </summary>
public class PlayerBuyController : MonoBehaviour
{
	/// <summary>
	/// Called once a player-unlock video has finished: the selected player is unlocked and saved.
	/// </summary>
	public void unlockPlayerOnAdSuccess()
	{
		UserPrefs.unlockedPlayers |= 1 << UserPrefs.currentPlayer;
		UserPrefs.Save();
	}
}
