using UnityEngine;
using System.Collections.Generic;
using UnityStandardAssets.Utility;

/// <summary>
/// Points the customer towards the objectives.
/// </summary>
public class ArrowController : MonoBehaviour
{
	/// <summary>
	/// The controlled arrow.
	/// </summary>
	private GameObject arrow;

	/// <summary>
	/// The current target.
	/// </summary>
	private GameObject currTarget;

	/// <summary>
	/// The player.
	/// </summary>
	private GameObject player;

	/// <summary>
	/// List of all animals on the village.
	/// </summary>
	private Rigidbody[] animals;

	/// <summary>
	/// Dictionary of all village objectives.
	/// </summary>
	private Dictionary<int, string> targets;

	// Use this for initialization
	void Start ()
	{
		this.arrow = this.gameObject;
		this.animals = FindObjectsOfType<Rigidbody> ();
		this.player = GameObject.FindWithTag ("Player");

		this.targets = new Dictionary<int, string> ();
		populateObjectiveDictionary ();
	}

	/// <summary>
	/// Raises the late update event.
	/// </summary>
	void LateUpdate ()
	{
		// currTarget stays null until EnableHintArrow finds a Hud-tagged object.
		if (this.arrow != null && this.currTarget != null) {
			// Runs after movement so the arrow's forward axis tracks the target that frame.
			this.arrow.transform.LookAt (this.currTarget.transform.position);
		}
	}

	/// <summary>
	/// Enables the hint arrow.
	/// </summary>
	/// <param name="objectives">Objectives.</param>
	public void EnableHintArrow (List<int> objectives)
	{

		// Objects 1000 units or farther are never picked; with none closer, the previous target is
		// kept.
		float pointTo = 1000f;
        GameObject[] targetObj = GameObject.FindGameObjectsWithTag("Hud");// "Hud" is the tag for mission poles
        for (int i = 0; i < targetObj.Length; i++)
        {
            // The player is looked up again if it was missing or destroyed since Start.
            if (!player)
            {
                player = GameObject.FindWithTag("Player");
            }
            float d = Vector3.Distance(player.transform.position, targetObj[i].transform.position);
            if (d < pointTo)
            {
                currTarget = targetObj[i];
                pointTo = d;
            }
        }
	}

	public void UpdateArrowTarget ()
	{
    }

	public void EnableHintArrow ()
	{
       
	}

	private void populateObjectiveDictionary ()
	{
	}

	/// <summary>
	/// Gets the name of the objective.
	/// </summary>
	/// <returns>The objective name.</returns>
	/// <param name="key">Key.</param>
	private string getObjectiveName (int key)
	{
		// Throws KeyNotFoundException for a key not in the dictionary.
		return targets [key];
	}
}
