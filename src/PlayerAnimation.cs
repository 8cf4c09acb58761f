using UnityEngine;

/// <summary>
/// The player's animation control: NPCAnimation under the player's name.
/// </summary>
public class PlayerAnimation : NPCAnimation
{
	public PlayerAnimation (Animator animator) : base (animator)
	{
	}
}
