using UnityEngine;

/// <summary>
/// Lives on the Manager-tagged object; Resume.resumeGame sets the time scale back.
/// </summary>
public class PauseResume : MonoBehaviour
{
	public void pauseGame()
	{
		Time.timeScale = 0;
	}
}
