using UnityEngine;


namespace UnityStandardAssets.Vehicles.Car
{
    public class BrakeLight : MonoBehaviour
    {
        public CarController car;               // Reference to the car controller.
        private Renderer m_Renderer;            // Reference to the renderer that inducates whether the car is braking or not.


        // Use this for initialization
        private void Start()
        {
            m_Renderer = GetComponent<Renderer>();
        }


        // Update is called once per frame
        private void Update()
        {
            // The light shows only while brake input is above zero. car must be assigned, or this
            // throws every frame.
            m_Renderer.enabled = car.BrakeInput > 0;
        }
    }
}
