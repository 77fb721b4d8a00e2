using UnityEngine;

namespace UnityStandardAssets.Utility
{
    /// <summary>
    /// Keeps the camera behind the target at a fixed distance, easing its yaw and height toward the
    /// target's.
    /// </summary>
    public class CameraFollow : MonoBehaviour
    {
        public Transform target;
        public float distance = 10.0f;
        public float height = 5.0f;
        public float heightDamping = 2.0f;
        public float rotationDamping = 3.0f;

        /// <summary>
        /// LateUpdate runs after the target has moved in Update, so the camera uses this frame's
        /// position.
        /// </summary>
        [AddComponentMenu("Camera-Control/Smooth Follow")]


        void LateUpdate()
        {
            // Early out if we don't have a target
            if (!target)
                return;

            // Calculate the current rotation angles
            var wantedRotationAngle = target.eulerAngles.y;
            // Only the target's yaw is followed; its pitch and roll are ignored.
            var wantedHeight = target.position.y + height;

            // The lerp factor is damping × deltaTime; at 3 and 60 fps each frame closes 5% of the
            // remaining angle.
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
            // With distance 10 the camera sits 10 units behind along the eased yaw before its
            // height is replaced.
            transform.position -= currentRotation * Vector3.forward * distance;

            // Set the height of the camera
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

            // Always look at the target
            transform.LookAt(target);
        }
    }
}
