// Stand-in for the Easy Mobile Joystick asset: the stick offset, read from the Input stand-in's Horizontal/Vertical axes.
using UnityEngine;

public class EasyMobileJoystick : MonoBehaviour
{
	public Vector2 position
	{
		get { return new Vector2(Mathf.Clamp(Input.GetAxis("Horizontal"), -1, 1), Mathf.Clamp(Input.GetAxis("Vertical"), -1, 1)); }
	}
}
