/*
 * Provides a singleton entry point for registering game objects for a challenge.
 */
using UnityEngine;

public class ChallengeManagerInterface : SingletonForScripts<ChallengeManagerInterface>{

	public void registerForChallenge(GameObject obj)
	{
	}
}
