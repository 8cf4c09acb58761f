/*
 * Stateless static helpers for wrapped angle differences, linear range remapping and smoothed
 * per-frame turning toward a target.
 */
using UnityEngine;

public class UtilityFunctions : MonoBehaviour {

	public static Vector3 eulerAnglesBetween(Quaternion from, Quaternion to){
		// Each eulerAngles component lies in 0..360, so the raw difference spans -360..360 and is
		// wrapped per axis to -180..180; from y=350 to y=10 gives -340, then 20.
		Vector3 eulerAngles = to.eulerAngles - from.eulerAngles;
		if(eulerAngles.x > 180)eulerAngles.x -= 360;else if(eulerAngles.x < -180)eulerAngles.x += 360;
		if(eulerAngles.y > 180)eulerAngles.y -= 360;else if(eulerAngles.y < -180)eulerAngles.y += 360;
		if(eulerAngles.z > 180)eulerAngles.z -= 360;else if(eulerAngles.z < -180)eulerAngles.z += 360;
		return eulerAngles;
	}
	public static float scale(float OldMin, float OldMax, float NewMin, float NewMax, float OldValue){ 
		
		float OldRange = (OldMax - OldMin);  
		float NewRange = (NewMax - NewMin);  
		// Linear remap where scale(0, 10, 0, 100, 2.5) gives 25; OldMin must differ from OldMax.
		float NewValue = (((OldValue - OldMin) * NewRange) / OldRange) + NewMin;
		
		return(NewValue);
			
	}
	
	
	public static void lookAtTarget( Transform obj, Transform target, float rotateSpeed){
		
		Quaternion rotation = Quaternion.LookRotation(target.position - obj.position);                    
		rotation = Quaternion.Euler(rotation.eulerAngles.x, rotation.eulerAngles.y, 0);                      
		// Slerping by deltaTime*rotateSpeed each call eases toward the target, and roll is zeroed
		// to keep the object upright.
		obj.rotation = Quaternion.Slerp(obj.rotation, rotation, Time.deltaTime * rotateSpeed);
		
	}
	
	public static void lookAtTargetHorizontal( Transform obj, Transform target, float rotateSpeed){
		
		Quaternion rotation = Quaternion.LookRotation(target.position - obj.position);                    
		// Only yaw is kept, so the object turns in the horizontal plane without tilting.
		rotation = Quaternion.Euler(0, rotation.eulerAngles.y, 0);                      
		obj.rotation = Quaternion.Slerp(obj.rotation, rotation, Time.deltaTime * rotateSpeed);
		
	}
	
	
}
