using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens the main menus from Resources by game state and moves between them: player selection,
/// level selection, then the gameplay scene.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager>
{
	/// <summary>
	/// The gameplay scene's load, read by the loading screens.
	/// </summary>
	public AsyncOperation async;
	public static bool loadingCalled;

	private GameObject openMenu;

	/// <summary>
	/// Opens the menu of the current state; any state other than the two menus goes back to the
	/// player selection.
	/// </summary>
	public void StartMenu()
	{
		GameManager.GameState state = SingeltonBase<GameManager>.Instance.GetCurrentGameState();
		if (state == GameManager.GameState.LEVELSELECTIONMENU)
		{
			OpenMenu("uGUIMenus/LevelSelectionMenu");
			return;
		}
		if (state != GameManager.GameState.PLAYERSELECTIONMENU)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.PLAYERSELECTIONMENU);
		}
		OpenMenu("uGUIMenus/PlayerSelectionMenu");
	}

	public void SwitchNextMenu()
	{
		GameManager.GameState state = SingeltonBase<GameManager>.Instance.GetCurrentGameState();
		if (state == GameManager.GameState.PLAYERSELECTIONMENU)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.LEVELSELECTIONMENU);
			OpenMenu("uGUIMenus/LevelSelectionMenu");
		}
		else if (state == GameManager.GameState.LEVELSELECTIONMENU)
		{
			CloseMenu();
			loadingCalled = true;
			async = SceneManager.LoadSceneAsync(2);
		}
	}

	public void SwitchPreviousMenu()
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.LEVELSELECTIONMENU)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.PLAYERSELECTIONMENU);
			OpenMenu("uGUIMenus/PlayerSelectionMenu");
		}
	}

	/// <summary>
	/// One main menu is open at a time: the menu opened before is closed first.
	/// </summary>
	void OpenMenu(string path)
	{
		CloseMenu();
		openMenu = (GameObject)Object.Instantiate(Resources.Load(path));
	}

	void CloseMenu()
	{
		if (openMenu != null)
		{
			Destroy(openMenu);
		}
	}
}
