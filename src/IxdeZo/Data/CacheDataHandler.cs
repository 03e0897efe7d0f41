using LitJson;
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// Batches one server event: Send keeps only the latest payload here, and it goes out every
    /// interval seconds (or at once through ImmediatelySendData) while the socket is open.
    /// </summary>
    public class CacheDataHandler : MonoBehaviour
    {
        public string EventName;
        public float Interval;
        private JsonData cachedData;

        public void Init(string eventName, float invokeTime)
        {
            EventName = eventName;
            Interval = invokeTime;
            DontDestroyOnLoad(gameObject);
            CancelInvoke("SendData");
            InvokeRepeating("SendData", invokeTime, invokeTime);
        }

        /// <summary>
        /// Replaces any payload still waiting: each one is a full snapshot of its module.
        /// </summary>
        public void CacheData(JsonData data)
        {
            cachedData = data;
        }

        public void ImmediatelySendData()
        {
            SendData();
        }

        /// <summary>
        /// A payload is kept for the next turn while the socket is closed (e.g. reconnecting).
        /// </summary>
        void SendData()
        {
            if (cachedData == null)
            {
                return;
            }
            ServerManager server = MonoSingleton<ServerManager>.Instance;
            if (server.EDWebSocket == null || !server.EDWebSocket.IsOpen)
            {
                return;
            }
            JsonData data = cachedData;
            cachedData = null;
            server.SendImmediately(EventName, data);
        }
    }
}
