// Stand-in for Unity Standard Assets' car controller (UnityStandardAssets.Vehicles.Car.CarController): no wheels, a push.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	[RequireComponent(typeof(Rigidbody))]
	public class CarController : MonoBehaviour
	{
		[SerializeField] private float m_MaximumSteerAngle = 25;
		[SerializeField] private float m_FullTorqueOverAllWheels = 2500;
		private Rigidbody m_Rigidbody;

		public float CurrentSteerAngle { get; private set; }
		public float BrakeInput { get; private set; }

		private void Awake()
		{
			m_Rigidbody = GetComponent<Rigidbody>();
		}

		// steering -1..1, accel 0..1, footbrake -1..0 (its size is the brake), handbrake 0..1.
		public void Move(float steering, float accel, float footbrake, float handbrake)
		{
			steering = Mathf.Clamp(steering, -1, 1);
			accel = Mathf.Clamp(accel, 0, 1);
			footbrake = 0 - Mathf.Clamp(footbrake, -1, 0);
			handbrake = Mathf.Clamp(handbrake, 0, 1);
			CurrentSteerAngle = steering * m_MaximumSteerAngle;
			BrakeInput = footbrake;
			if (m_Rigidbody)
			{
				// Unlike the real controller, there are no wheels, brakes, handbrake or top speed
				// here: accel times the torque becomes a plain forward force.
				m_Rigidbody.AddForce(transform.forward * accel * m_FullTorqueOverAllWheels);
			}
		}
	}
}
