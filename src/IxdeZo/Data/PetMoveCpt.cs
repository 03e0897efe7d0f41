/*
 * Each frame, moves the object across the horizontal plane toward a followed transform or a fixed
 * point and turns it to face that way, stopping at the given stop distance. Either move method
 * sets the goal and copies Speed from a PetCpt on the same object, if one is there. Update then
 * steps the object and keeps Arrived current.
 */
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// A pet's short moves: up to a distance of a target it chases (an enemy, its master) or of a
    /// point, at the speed of the pet's MoveCpt settings (PetCpt.Speed).
    /// </summary>
    public class PetMoveCpt : MonoBehaviour
    {
        public float Speed = 6f;

        private Transform target;
        private Vector3 point;
        private float stopDistance;
        private bool hasGoal;

        public bool Arrived { get; private set; }

        public void MoveToTarget(Transform targetTransform, float distance)
        {
            target = targetTransform;
            stopDistance = distance;
            hasGoal = true;
            Arrived = false;
            ReadSpeed();
        }

        public void MoveToPosition(Vector3 position, float distance)
        {
            target = null;
            point = position;
            stopDistance = distance;
            hasGoal = true;
            Arrived = false;
            ReadSpeed();
        }

        private void ReadSpeed()
        {
            IxdeZo.Role.PetCpt pet = GetComponent<IxdeZo.Role.PetCpt>();
            if (pet != null)
            {
                Speed = pet.Speed;
            }
        }

        private void Update()
        {
            if (!hasGoal)
            {
                return;
            }
            // The target's position is read again every frame so the goal follows it. Without a
            // target, the stored point is used.
            Vector3 goal = target != null ? target.position : point;
            Vector3 d = goal - transform.position;
            // Height is dropped, so the move and the turn stay level.
            d.y = 0f;
            float gap = d.magnitude - stopDistance;
            // The goal is kept after arrival, so if it moves away the pet starts moving again.
            if (gap <= 0f)
            {
                Arrived = true;
                return;
            }
            Arrived = false;
            transform.rotation = Quaternion.LookRotation(d);
            // The step is capped at the gap so the pet stops exactly at stopDistance. For example,
            // with a gap of 0.1, Speed 6 and a frame time of 0.02, it moves 0.1 rather than 0.12.
            transform.position += d.normalized * Mathf.Min(gap, Speed * Time.deltaTime);
        }
    }
}
