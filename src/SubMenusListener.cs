using System;
using UnityEngine;

/// <summary>
/// A plain class, not a component. Each sub-menu button is named after the GameManager.GameState
/// it opens.
/// </summary>
public class SubMenusListener
{
	public void myOnClick(GameObject obj)
	{
		GameManager.GameState state = (GameManager.GameState)Enum.Parse(typeof(GameManager.GameState), obj.name);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, state);
	}
}
