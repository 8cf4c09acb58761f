/*
 * Button handlers that start a player attack animation and raise the NPC detection manager's
 * KillIt flag for one second.
 */
using UnityEngine;

public class TempGamePlayButtonScipt : MonoBehaviour
{
	
	public Animator anim;
	
	
	void Awake()
	{
		// Needs an object tagged Player with an Animator when this awakes.
		anim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void JumpAttack()
	{
		anim.SetBool ("JumpAttack", true);
		SingletonForScripts<References>.Instance._npcDetectionManager.KillIt = true;
		// DisableKillIt is called by name, so renaming it breaks the reset.
		Invoke ("DisableKillIt", 1);
	}
	
	public void NormalAttack()
	{
		anim.SetBool ("NormalAttack", true);
		SingletonForScripts<References>.Instance._npcDetectionManager.KillIt = true;
		Invoke ("DisableKillIt", 1);
	}
	
	void DisableKillIt()
	{
		SingletonForScripts<References>.Instance._npcDetectionManager.KillIt = false;
	}
}
