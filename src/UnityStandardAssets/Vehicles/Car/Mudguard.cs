using UnityEngine;


namespace UnityStandardAssets.Vehicles.Car
{
    public class Mudguard : MonoBehaviour
    {
        public CarController carController;     //Reference to the car controller.
        private Quaternion m_OriginalRotation;  // Use to store original rotation of the mudguard.


        // Use this for initialization
        private void Start()
        {
            m_OriginalRotation = transform.localRotation;
        }


        // Update is called once per frame
        private void Update()
        {
            // The steer yaw is applied to the stored start rotation each frame, so it replaces the
            // last frame's turn rather than adding to it.
            transform.localRotation = m_OriginalRotation*Quaternion.Euler(0, carController.CurrentSteerAngle, 0);
        }
    }
}
