using UnityEngine;

/// <summary>
/// Controls all interactions with the animation.
/// </summary>
public class NPCAnimation
{
	/// <summary>
	/// Controlled animator.
	/// </summary>
	private Animator NPCAnim;

	public NPCAnimation (Animator animator)
	{
		NPCAnim = animator;

	}

	/// <summary>
	/// Turns on the animator.
	/// </summary>
	public void turnOnAnimator ()
	{
		NPCAnim.enabled = true;
	}

	/// <summary>
	/// Turns off the animator.
	/// </summary>
	public void turnOffAnimator ()
	{
		NPCAnim.enabled = false;
	}

	/// <summary>
	/// Returns if the animation.
	/// </summary>
	/// <param name="animationState">Animation state.</param>
	public bool currentAnimationEquals (string animationState)
	{
		// Reads an animator bool parameter, not the playing state; the name must match a
		// parameter.
		return NPCAnim.GetBool (animationState);
	}

	/// <summary>
	/// Returns if the animation.
	/// </summary>
	/// <param name="animationState">Animation state.</param>
	public float currentAnimationBlendEquals (string animationState)
	{
		// Returns the float parameter's current value, not the state's blend weight.
		return NPCAnim.GetFloat (animationState);
	}

	public void idleAnimation ()
	{
		// Idle, locomotion and attack flags are written together so only idle is true.
		NPCAnim.SetBool ("IsIdle", true);
		NPCAnim.SetBool ("IsLocomotion", false);
		NPCAnim.SetBool ("IsAttack", false);
	}

	public void locomotionAnimation ()
	{
		NPCAnim.SetBool ("IsIdle", false);
		NPCAnim.SetBool ("IsLocomotion", true);
		NPCAnim.SetBool ("IsAttack", false);
	}

	public void moveAnimation ()
	{
		// Sets IsMove instead of IsLocomotion, leaving IsLocomotion unchanged.
		NPCAnim.SetBool ("IsIdle", false);
		NPCAnim.SetBool ("IsMove", true);
		NPCAnim.SetBool ("IsAttack", false);
	}

	/// <summary>
	/// Sets the locomotion speed of the animation. 1 is standard walking speed. Negative is backwards movement.
	/// </summary>
	/// <param name="speed">Speed.</param>
	public void setLocomotionSpeed (float speed)
	{
		NPCAnim.SetFloat ("Speed", speed);
	}

	/// <summary>
	/// Sets the animation to attack.
	/// </summary>
	public void attackAnimation ()
	{
		// Uses SetTrigger on IsAttack, while the other methods write IsAttack with SetBool.
		NPCAnim.SetTrigger ("IsAttack");
	}

	public void deathAnimation ()
	{
		NPCAnim.SetBool ("IsIdle", false);
		NPCAnim.SetBool ("IsLocomotion", false);
		NPCAnim.SetBool ("IsAttack", false);
		// IsDeath is only ever set to true in this class.
		NPCAnim.SetBool ("IsDeath", true);
	}

	private bool isAnimationAvailable (string layerName, string animationName)
	{
		// GetLayerIndex returns -1 for an unknown layer name.
		return NPCAnim.HasState (NPCAnim.GetLayerIndex (layerName), Animator.StringToHash (animationName));
	}

}
