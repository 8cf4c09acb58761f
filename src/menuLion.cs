using UnityEngine;

/// <summary>
/// The public methods are called by name from animation events and must keep matching names.
/// </summary>
public class menuLion : MonoBehaviour {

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
		SoundManager.Instance.playPlayerSound(1);
	}

	public void GroundBeatEffectLeftHand()
	{
		GameObject GBES = Instantiate (groundBeatEffectSmall) as GameObject;
		GBES.transform.position = groundBeatEffectleftHandTransform.position;
	}

	public void GroundBeatEffectRightHand()
	{
		GameObject GBES = Instantiate (groundBeatEffectSmall) as GameObject;
		GBES.transform.position = groundBeatEffectRightHandTransform.position;
	}

	public void GroundBeatEffectBigPunch()
	{
		// The big punch also spawns at the left-hand transform, because it has no point of its
		// own.
		GameObject GBES = Instantiate (groundBeatEffectBig) as GameObject;
		GBES.transform.position = groundBeatEffectleftHandTransform.position;
	}

	public void SimpleStomp()
	{

	}


}
