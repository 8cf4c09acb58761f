using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollowNew : MonoBehaviour
    {
        [SerializeField]
        public Transform target;
        [SerializeField]
        private float rotationDamping;
        [SerializeField]
        private float heightDamping;
        [SerializeField]
        public float distance = 10f;
        [SerializeField]
        public float height = 5f;
        public bool isFightSequence { get; set; }
        // Yaw offset in degrees added to the target's yaw.
        public float RotationY;

        // Use this for initialization
        private void Start()
        {
        }

        // Update is called once per frame
        private void LateUpdate()
        {
            // Early out if we don't have a target
            if (!target)
                return;

            // With zero damping the yaw and height below never move from their current values.
            var wantedRotationAngle = target.eulerAngles.y + RotationY;
            var wantedHeight = target.position.y + height;

            var currentRotationAngle = transform.eulerAngles.y;
            var currentHeight = transform.position.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

            // Convert the angle into a rotation
            var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            
            transform.position = target.position;
            // Only the damped yaw sets the offset, e.g. yaw 0 and distance 10 put the camera 10
            // units behind on z.
            transform.position -= currentRotation * Vector3.forward * distance;

            // Set the height of the camera
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);           
            // Always look at the target
            transform.LookAt(target);
        }
    }
}
