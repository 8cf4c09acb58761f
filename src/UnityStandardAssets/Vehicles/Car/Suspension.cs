using UnityEngine;


namespace UnityStandardAssets.Vehicles.Car
{
    public class Suspension : MonoBehaviour
    {
        public GameObject wheel;            // This references the wheel collider object, the actual wheel of the car can move up and down on the suspension arms
                                            // this lets the wheel be seen inside the wheelarch.

        private Vector3 m_TargetOriginalPosition;  // We use this to store the original y position of the target which we will substract every update to keep it local.
        private Vector3 m_Origin;              // As above, but for the ui element that this script is attached to.


        // Use this for initialization
        private void Start()
        {
            // The wheel is sampled here, so it must be at its rest position when Start runs.
            m_TargetOriginalPosition = wheel.transform.localPosition;
            m_Origin = transform.localPosition;
        }

        // Update is called once per frame
        private void Update()
        {
            // This object moves exactly as far as the wheel has moved from its start. For example,
            // the wheel dropping 0.1 in y lowers this by 0.1. Both offsets are local, so this
            // matches only if the parents share orientation and scale.
            transform.localPosition = m_Origin + (wheel.transform.localPosition - m_TargetOriginalPosition);// Doesn't handle rotation of target.
        }
    }
}
