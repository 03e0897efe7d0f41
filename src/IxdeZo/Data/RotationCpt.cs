using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// Turns its object, while enabled, towards the direction last given in Velocity, at
    /// TurnSpeed degrees a second.
    /// </summary>
    public class RotationCpt : MonoBehaviour
    {
        public float TurnSpeed = 720f;

        private Vector3 velocity;

        public Vector3 Velocity
        {
            get { return velocity; }
            set
            {
                velocity = value;
                velocity.y = 0f;
            }
        }

        private void Update()
        {
            if (velocity.sqrMagnitude < 0.0001f)
            {
                return;
            }
            Quaternion goal = Quaternion.LookRotation(velocity);
            float angle = Quaternion.Angle(transform.rotation, goal);
            float step = TurnSpeed * Time.deltaTime;
            if (angle <= step)
            {
                transform.rotation = goal;
                return;
            }
            // Turn by `step` degrees about the up axis, the short way round.
            Vector3 forward = transform.forward;
            forward.y = 0f;
            float sign = Vector3.Cross(forward, velocity).y < 0f ? -1f : 1f;
            transform.rotation = Quaternion.Euler(0f, sign * step, 0f) * transform.rotation;
        }
    }
}
