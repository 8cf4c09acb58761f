/*
 * At scene start, opens the start menu and sets menu sounds.
 */
using UnityEngine;

public class SwitchScene : MonoBehaviour {

 
	// Use this for initialization
	void Start () {
        SingeltonBase<MenuManager>.Instance.StartMenu();
		SingeltonBase<SoundManager>.Instance.setGameLevelSounds(GameManager.SoundState.MENUSOUND);
    }

  
}
