// Stand-in for the RagdollHelper script of the ragdoll asset: turning ragdolled on frees the bodies; no blending back.
using UnityEngine;

public class RagdollHelper : MonoBehaviour
{
	bool _ragdolled;

	// True: child Rigidbodies non-kinematic and the Animator off; false: the reverse.
	public bool ragdolled
	{
		get { return _ragdolled; }
		set
		{
			_ragdolled = value;
			foreach (Rigidbody body in GetComponentsInChildren<Rigidbody>())
			{
				body.isKinematic = !value;
			}
			Animator anim = GetComponentInChildren<Animator>();
			if (anim)
			{
				anim.enabled = !value;
			}
		}
	}
}
