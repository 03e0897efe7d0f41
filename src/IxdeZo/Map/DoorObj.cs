/*
 * Marks a door in a level and queues a DoorMessage through the messaging singleton when a collider
 * tagged "Player" enters its trigger. It converts its world position, local Euler rotation and
 * byte ID to and from DoorData. Room is set only through Initialize.
 */
using com.alriro.lib.core;
using IxdeZo.Map.Message;
using UnityEngine;

namespace IxdeZo.Map
{
    [Prefab("Door", "Levels")]
    public class DoorObj : MonoBehaviour
    {
        /// <summary>
        /// A byte, so 0 to 255; it also serves as the gizmo icon name.
        /// </summary>
        public byte ID;
        public void OnDrawGizmos()
        {
            // Unity's DrawIcon treats the string as an icon file name, so ID 3 looks for an icon
            // named "3", drawn 2 units above the door.
            Gizmos.DrawIcon(transform.position + new Vector3(0, 2, 0), ID.ToString());
        }
        void Awake() { }

        public RoomObj Room { get; private set; }
        public void Initialize(RoomObj room)
        {
            Room = room;
        }
        /// <summary>
        /// 玩家进入门时，发送门消息
        /// </summary>
        /// <param name="other"></param>
        public void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("Player"))
            {
                Singleton<MessagingSystem>.Instance.QueueMessage(new DoorMessage(this));
            }
        }

        /// <summary>
        /// 序列化
        /// </summary>
        /// <returns></returns>
        public DoorData Serialize()
        {
            Vector3 pos = transform.position;
            // Position is stored in world space but rotation in local space, and UnSerialize
            // writes them back the same way.
            Vector3 euler = transform.localEulerAngles;
            DoorData data = new DoorData()
            {
                Position = pos,
                Rotation = euler,
                DoorID = ID
            };
            return data;
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <param name="data"></param>
        public void UnSerialize(DoorData data)
        {
            transform.position = data.Position;
            transform.localEulerAngles = data.Rotation;
            ID = data.DoorID;
        }
    }
}
