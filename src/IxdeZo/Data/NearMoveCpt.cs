using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// Keeps its object within Distance of a moving target (a role it fights or follows): while
    /// enabled it walks straight at Speed towards the target until it is that close.
    /// </summary>
    public class NearMoveCpt : MonoBehaviour
    {
        public float Speed = 3f;
        public float Distance = 1f;

        public Transform Target { get; private set; }

        public bool IsNear
        {
            get { return Target == null || GroundDistance() <= Distance; }
        }

        public void MoveToTarget(Transform target, float distance, float speed)
        {
            Target = target;
            Distance = distance;
            Speed = speed;
            enabled = true;
        }

        public void Stop()
        {
            Target = null;
            enabled = false;
        }

        private float GroundDistance()
        {
            Vector3 d = Target.position - transform.position;
            d.y = 0f;
            return d.magnitude;
        }

        private void Update()
        {
            if (Target == null || !Target.gameObject.activeInHierarchy)
            {
                return;
            }
            Vector3 d = Target.position - transform.position;
            d.y = 0f;
            float gap = d.magnitude - Distance;
            if (gap <= 0f)
            {
                return;
            }
            transform.rotation = Quaternion.LookRotation(d);
            transform.position += d.normalized * Mathf.Min(gap, Speed * Time.deltaTime);
        }
    }
}
