using System.Collections.Generic;
using IxdeZo.Map;
using IxdeZo.Role;
using IxdeZo.Stage;
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// Moves the ghost of another player's hero over the stage map: it walks from room to
    /// neighbouring room until the player taps it (which offers the invasion fight) or it is
    /// recycled. The ghost's own fight AI stays off meanwhile.
    /// </summary>
    public class GhostAI : MonoBehaviour
    {
        /// <summary>Distance at which a room's centre counts as reached.</summary>
        private const float ArriveDistance = 0.1f;

        public RoomObj _currentRoom;

        private RoomObj targetRoom;
        private bool isMoving;

        private void Awake()
        {
            UIEventListener.Get(gameObject).onClick = OnGhostClick;
        }

        /// <summary>
        /// Starts walking to the room; a null room leaves the ghost standing.
        /// </summary>
        public void MoveTo(RoomObj room)
        {
            targetRoom = room;
            isMoving = room != null;
        }

        private void Update()
        {
            if (!isMoving || targetRoom == null)
            {
                return;
            }
            Vector3 target = targetRoom.transform.position;
            target.y = transform.position.y;
            RoleCpt role = GetComponent<RoleCpt>();
            float speed = role != null && role.RoleBehaviorData != null ? role.RoleBehaviorData.MoveSpeed : 1f;
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
            if (Vector3.Distance(transform.position, target) <= ArriveDistance)
            {
                RoomObj arrived = targetRoom;
                RoomObj previous = _currentRoom;
                _currentRoom = arrived;
                targetRoom = NextRoom(arrived, previous);
                isMoving = targetRoom != null;
            }
        }

        /// <summary>
        /// A random neighbour of the room, other than the one the ghost came from while there is
        /// another; back to where it came from in a dead end.
        /// </summary>
        private static RoomObj NextRoom(RoomObj room, RoomObj previous)
        {
            List<RoomObj> choices = new List<RoomObj>();
            if (room.NextRooms != null)
            {
                choices.AddRange(room.NextRooms.FindAll(r => r != null && r != previous));
            }
            if (choices.Count == 0)
            {
                return previous != room ? previous : null;
            }
            return choices[Random.Range(0, choices.Count)];
        }

        private void OnGhostClick(GameObject go)
        {
            Singleton<StageShell>.Instance.OnGhostHeroClick();
        }

        /// <summary>
        /// Stops the ghost and hands its role back to the role pool.
        /// </summary>
        public void Recycle()
        {
            isMoving = false;
            targetRoom = null;
            _currentRoom = null;
            RoleCpt role = GetComponent<RoleCpt>();
            if (role != null)
            {
                role.Recycle();
            }
        }
    }
}
