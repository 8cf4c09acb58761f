/*
 * Spins the wheel 100 degrees about x every frame; in scene index 2 it stops once the parent
 * CarMove stops.
 */
using UnityEngine;

public class WheelRotate : MonoBehaviour 
{
	Rigidbody rig;
	CarMove move;
	void Start () 
	{
		rig = GetComponentInParent<Rigidbody> ();
		if (Application.loadedLevel == 2) 
		{
			move = GetComponentInParent<CarMove> ();
		}
	}
	void Update ()
	{
		if (move) 
		{
			if (!move.StopCar) 
			{
				transform.Rotate (100, 0, 0);	
			}
		}
		else
		transform.Rotate (100, 0, 0);
	}
}
