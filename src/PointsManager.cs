using UnityEngine;

/// <summary>
/// Lives on the Manager-tagged object. Every kill or hit prop is worth one point, whatever its key
/// or tag, and the HUD counter is redrawn after each.
/// </summary>
public class PointsManager : MonoBehaviour
{
	public void updateScore(string key)
	{
		AddPoint();
	}

	public void updateScoreTagBased(string tag)
	{
		AddPoint();
	}

	void AddPoint()
	{
		Variables.points++;
		// setPreyCount caps the points at the level's target and ends the level there.
		SingletonForScripts<References>.Instance._eventHandlerHUD.setPreyCount();
	}
}
