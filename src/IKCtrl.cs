using UnityEngine;

/// <summary>
/// Only the Animator is read below. The Rigidbody requirement just keeps one on the object.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class IKCtrl : MonoBehaviour
{
	
	private Animator animator;
	
	[SerializeField]
	bool ikActive = false;
	[SerializeField]
	Transform rightHandObj = null;
	
	void Awake ()
	{
		animator = GetComponent<Animator>();
	}

	/// <summary>
	/// Unity calls this only when IK Pass is enabled on the Animator layer.
	/// </summary>
	void OnAnimatorIK()
	{
		if (animator)
		{
			
			if (ikActive)
			{
				// A weight of 1 lets the IK goal fully override the animated right hand.
				animator.SetIKPositionWeight(AvatarIKGoal.RightHand,1);
				animator.SetIKRotationWeight(AvatarIKGoal.RightHand,1);  
				
				// Set the right hand target position and rotation, if one has been assigned
				if (rightHandObj != null)
				{
					animator.SetIKPosition(AvatarIKGoal.RightHand,rightHandObj.position);
					animator.SetIKRotation(AvatarIKGoal.RightHand,rightHandObj.rotation);
				}
				
			}
			
			//if the IK is not active, release the hand back to the animation
			else
			{
				// A weight of 0 hands the right hand back to the animation clip.
				animator.SetIKPositionWeight(AvatarIKGoal.RightHand,0); 
				animator.SetIKRotationWeight(AvatarIKGoal.RightHand,0); 
			}
		}
	}
}
