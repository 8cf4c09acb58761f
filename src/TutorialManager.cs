using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the gameplay tutorial popups and switches the attack buttons on or off.
/// </summary>
public class TutorialManager : MonoBehaviour
{
	public enum TutorialState {NONE, HUMANPICK};

	public GameObject StompAttackButton;
	public GameObject[] AttackButtons;
	public GameObject HumanPickPopup;
	public GameObject NotInRangePopup;

	/// <summary>
	/// Shows the popup of the given state and hides the other; NONE hides both.
	/// </summary>
	public void ManageTutorials(TutorialState state)
	{
		HumanPickPopup.SetActive(state == TutorialState.HUMANPICK);
		NotInRangePopup.SetActive(false);
	}

	public void EnablePopupNotInRange()
	{
		NotInRangePopup.SetActive(true);
	}

	public void EnableAllButtons(bool value)
	{
		for (int i = 0; i < AttackButtons.Length; i++)
		{
			AttackButtons[i].GetComponent<Button>().enabled = value;
		}
	}
}
