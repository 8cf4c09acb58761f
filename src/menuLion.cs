/*
 * Animation event receivers: the hand and punch events each spawn a ground-beat effect prefab at a
 * hand transform, and the win event plays a player sound.
 */
using UnityEngine;

public class menuLion : MonoBehaviour {

	/// <summary>
	/// Prefabs cloned by the ground-beat events; the small one serves both hands.
	/// </summary>
	public GameObject groundBeatEffectSmall;
	public GameObject groundBeatEffectBig;
	public Transform groundBeatEffectRightHandTransform;
	public Transform groundBeatEffectleftHandTransform;

	public void KillEnemy()
	{
	}


	public void GrabAttackAnimationEvent()
	{
	}

	public void PlayWinSound()
	{
		// Plays player sound index 1 through the sound manager singleton.
		SoundManager.Instance.playPlayerSound(1);
	}

	public void GroundBeatEffectLeftHand()
	{
		GameObject effect = Instantiate (groundBeatEffectSmall);
		effect.transform.position = groundBeatEffectleftHandTransform.position;
	}

	public void GroundBeatEffectRightHand()
	{
		GameObject effect = Instantiate (groundBeatEffectSmall);
		effect.transform.position = groundBeatEffectRightHandTransform.position;
	}

	public void GroundBeatEffectBigPunch()
	{
		GameObject effect = Instantiate (groundBeatEffectBig);
		// The big punch effect is placed at the left hand transform.
		effect.transform.position = groundBeatEffectleftHandTransform.position;
	}

	public void SimpleStomp()
	{

	}


}
