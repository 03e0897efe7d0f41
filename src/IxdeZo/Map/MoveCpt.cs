using System;
using UnityEngine;

namespace IxdeZo.Map
{
    /// <summary>
    /// Walks its object to a point at `speed` units a second on the ground plane, turning it to
    /// face the way it goes, and calls back on arrival. Pause keeps the target; Stop drops it.
    /// </summary>
    public class MoveCpt : MonoBehaviour
    {
        /// <summary>Distance at which the target counts as reached.</summary>
        public float ArriveDistance = 0.05f;

        public float speed = 3f;

        private Vector3 target;
        private Action onArrive;
        private bool moving;
        private bool paused;

        public bool IsMoving
        {
            get { return moving && !paused; }
        }

        public Vector3 Target
        {
            get { return target; }
        }

        public void Move2Position(Vector3 position, Action arriveCallback)
        {
            target = position;
            target.y = transform.position.y;
            onArrive = arriveCallback;
            moving = true;
        }

        public void StopMove()
        {
            moving = false;
            onArrive = null;
        }

        public void PauseMove()
        {
            paused = true;
        }

        public void ResumeMove()
        {
            paused = false;
        }

        private void Update()
        {
            if (!moving || paused)
            {
                return;
            }
            Vector3 position = transform.position;
            Vector3 dir = target - position;
            dir.y = 0f;
            if (dir.sqrMagnitude > 0.0001f)
            {
                transform.rotation = Quaternion.LookRotation(dir);
            }
            transform.position = Vector3.MoveTowards(position, target, speed * Time.deltaTime);
            if (Vector3.Distance(transform.position, target) <= ArriveDistance)
            {
                moving = false;
                Action callback = onArrive;
                onArrive = null;
                if (callback != null)
                {
                    callback();
                }
            }
        }
    }
}
