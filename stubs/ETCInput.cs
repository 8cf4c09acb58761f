// Stand-in for Easy Touch Controls' ETCInput: the on-screen buttons, read from the Input stand-in's buttons.
using UnityEngine;

public static class ETCInput
{
	public static bool GetButton(string name)
	{
		return Input.GetButton(name);
	}
}
