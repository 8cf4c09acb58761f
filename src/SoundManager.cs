/*
 * Each public play method hands an array and index to PlayEffect, which plays a one-shot on the
 * effects source only when GetClip finds a clip. setGameLevelSounds instead sets the looping clip
 * on the music source. Muting sets a source's mute flag, so it lasts across later plays.
 */
using UnityEngine;

/// <summary>
/// Plays one-shot effects on the effects source and the looping track of a sound state on the
/// music source. A clip that is not assigned plays nothing.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager>
{
	public AudioSource music;
	public AudioSource effects;

	public AudioClip[] otherSounds;
	public AudioClip[] npcSounds;
	public AudioClip[] playerSounds;
	public AudioClip[] humanSounds;
	public AudioClip[] breakableSounds;
	/// <summary>
	/// Indexed by (int)GameManager.SoundState.
	/// </summary>
	public AudioClip[] stateSounds;

	/// <summary>
	/// Sources left unset in the inspector get an AudioSource of their own here, so the play and
	/// mute methods can use them without null checks.
	/// </summary>
	void Awake()
	{
		if (music == null)
		{
			music = gameObject.AddComponent<AudioSource>();
		}
		if (effects == null)
		{
			effects = gameObject.AddComponent<AudioSource>();
		}
	}

	/// <summary>
	/// Returns null for a null array or an index outside it. For example, index 17 in a 17-clip
	/// array gives null, not an exception.
	/// </summary>
	AudioClip GetClip(AudioClip[] clips, int index)
	{
		if (clips == null || index < 0 || index >= clips.Length)
		{
			return null;
		}
		return clips[index];
	}

	void PlayEffect(AudioClip[] clips, int index)
	{
		AudioClip clip = GetClip(clips, index);
		if (clip != null)
		{
			effects.PlayOneShot(clip);
		}
	}

	public void playOtherSound(int index)
	{
		PlayEffect(otherSounds, index);
	}

	public void playNPCSound(int index)
	{
		PlayEffect(npcSounds, index);
	}

	public void playPlayerSound(int index)
	{
		PlayEffect(playerSounds, index);
	}

	public void playHumanSound(int index)
	{
		PlayEffect(humanSounds, index);
	}

	public void playBreakableSound(int index)
	{
		PlayEffect(breakableSounds, index);
	}

	public void playStateSound(GameManager.SoundState state)
	{
		PlayEffect(stateSounds, (int)state);
	}

	public void setGameLevelSounds(GameManager.SoundState state)
	{
		// The clip is replaced even when GetClip returns null; then Play is skipped, so no new
		// track starts.
		music.clip = GetClip(stateSounds, (int)state);
		music.loop = true;
		if (music.clip != null)
		{
			music.Play();
		}
	}

	public void MuteSound()
	{
		effects.mute = true;
	}

	public void UnMuteSound()
	{
		effects.mute = false;
	}

	public void MuteMusic()
	{
		music.mute = true;
	}

	public void UnMuteMusic()
	{
		music.mute = false;
	}
}
