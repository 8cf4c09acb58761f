using UnityEngine;

/// <summary>
/// Sits on the player. The animation states set isBusy while an attack or grab plays.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public bool isBusy;

	public void playHitAnimation()
	{
		GetComponentInChildren<Animator>().SetTrigger("hit");
	}

	/// <summary>
	/// Puts the player back into its run blend; "motion" is the parameter the HUD zeroes when an
	/// attack starts.
	/// </summary>
	public void RunImmediatelyAfterHit()
	{
		GetComponentInChildren<Animator>().SetFloat("motion", 1);
	}
}
