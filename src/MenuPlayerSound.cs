/*
 * Maps calls to GameManager sound states; attack, eat and RoarSound always play, while
 * playRoarSound and playThudSound play only during the player selection menu.
 */
using UnityEngine;

public class MenuPlayerSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void PlayAttackSound()
	{
		GameManager.Instance.ChangeState (GameManager.SoundState.PLAYERATTACKSOUND);

	}

	void PlayEatSound()
	{
		GameManager.Instance.ChangeState (GameManager.SoundState.PLAYEREATSOUND);

	}

	public void RoarSound()
	{
		GameManager.Instance.ChangeState (GameManager.SoundState.LAUGH_SOUND);
	}

	public void playFightIdleEffect(){

	}

	public void playRoarSound()
	{
		// Any other current game state, such as level selection, makes this call do nothing;
		// playThudSound below uses the same check.
		if (GameManager.Instance.GetCurrentGameState ().Equals (GameManager.GameState.PLAYERSELECTIONMENU)) {

			GameManager.Instance.ChangeState (GameManager.SoundState.LAUGH_SOUND);
		}
	}

	public void playThudSound(){
		if (GameManager.Instance.GetCurrentGameState ().Equals (GameManager.GameState.PLAYERSELECTIONMENU)) {

			GameManager.Instance.ChangeState (GameManager.SoundState.THUDSOUND);
		}
	}
}
