using UnityEngine;

public class RotateEffect : MonoBehaviour {

    /// <summary>
    /// Particle transform.
    /// </summary>
    private Transform particleTransform;

    /// <summary>
    /// Rotation factor.
    /// </summary>
    private int rotationFactor;


	// Use this for initialization
	void Awake () {
        particleTransform = transform;
        // The int Random.Range excludes 2, so each direction has equal odds at 60 degrees per
        // second.
        if (Random.Range(0, 2) == 0) {
            rotationFactor = 60;
        } else {
            rotationFactor = -60;
        }
    }
	
	// Update is called once per frame
	void Update () {
        particleTransform.Rotate(0, 0, rotationFactor * Time.deltaTime);
    }
}
