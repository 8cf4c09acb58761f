/*
 * Applies rewards after an ad or a purchase: unlocking one more level in the current episode,
 * granting 200 coins, or unlocking a player, then saving prefs and rebuilding the menu.
 */
using UnityEngine;

public class RewardManager : SingletonForScripts<RewardManager>
{
    public void AdBasedUnlockLevel()
    {
        // currentEpisode is 1-based, so episode 1 maps to index 0; the stored unlock count for
        // that episode goes up by one.
        UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] + 1;
        UserPrefs.Save();
        // Destroys the existing level selection menu before the state change and the StartMenu
        // rebuild.
        if (GameObject.FindWithTag("LevelSelectionMenu"))
        {
            GameObject.Destroy(GameObject.FindWithTag("LevelSelectionMenu"));
        }
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
        Destroy(GameObject.FindGameObjectWithTag("LockedLevelScriptCoinVideo"));
        SingeltonBase<MenuManager>.Instance.StartMenu();
    }
    public void CurrencyBasedUnlockLevel()
    {
        UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] + 1;
        // Deducts 200 coins here; the unlock itself was already counted on the line above, and
        // both are saved together.
        SingeltonBase<GameManager>.Instance.SubtractCoins(200);
        UserPrefs.Save();
        if (GameObject.FindWithTag("LevelSelectionMenu"))
        {
            GameObject.Destroy(GameObject.FindWithTag("LevelSelectionMenu"));
        }
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
        SingeltonBase<MenuManager>.Instance.StartMenu();
    }
    public void CoinsRewardOnAd()
    {
        SingeltonBase<GAManager>.Instance.LogResourceEvent(false, "Coin", 200f, "Coin", "Coin");
        SingeltonBase<GameManager>.Instance.AddCoins(200);
        UserPrefs.Save();
        if (GameObject.FindWithTag("PlayerSelectionMenu"))
        {
            GameObject.Destroy(GameObject.FindWithTag("PlayerSelectionMenu"));
            // The state is set directly rather than through ChangeState, so no button sound is
            // requested here.
            SingeltonBase<GameManager>.Instance.currentGameState = GameManager.GameState.PLAYERSELECTIONMENU;
        }
        SingeltonBase<MenuManager>.Instance.StartMenu();
        Debug.Log("Command for Coin is rewarding");
    }
    public void PlayerUnlockAd()
    {
        // Does nothing if no player selection menu is open.
        if (GameObject.FindWithTag("PlayerSelectionMenu"))
        {
            GameObject.FindWithTag("PlayerSelectionMenu").GetComponent<PlayerBuyController>().unlockPlayerOnAdSuccess();
        }
    }
}
