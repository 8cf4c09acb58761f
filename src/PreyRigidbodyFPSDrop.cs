using UnityEngine;

/// <summary>
/// This class help us assign Rigidbodyfpsdrop component to all rigidbody components in children in a single case removing the need of large number of components 
/// </summary>
public class PreyRigidbodyFPSDrop : MonoBehaviour {

  
    private Rigidbody[] bodies;
    void Start ()
	{
        // finding all rigidbody components in children 
        bodies = GetComponentsInChildren<Rigidbody>();
        // A GameObject holds at most one Rigidbody, so each one gets one RigidBodyFPSDrop.
        for (int i = 0; i < bodies.Length; i++)
        {
            //Assigning Rigidbodyfpsdrop component to each found object 
            bodies[i].gameObject.AddComponent<RigidBodyFPSDrop>();
        }
        
    }
	

}
