/*
 * Records a server request (event name, JSON payload and the event to wait for) so Resend can send
 * it again unchanged through ServerManager.
 */
using System.Collections.Generic;
using LitJson;

namespace IxdeZo
{
    public class CachedWaitingRequest
    {
        public string EventName;
        public JsonData Data;
        public string WaitEventName;

        /// <summary>
        /// Static and mutable, this list is shared by every instance and holds reconnect, refresh,
        /// mail reward and order-id event names. The class itself never reads it.
        /// </summary>
        public static List<string> NoCachedEventList = new List<string>()
        {
            "reConnect",
            "refresh",
            "receiveMailReward",
            "getOrderID",
            "getMiOrderID",
            "getIOSOrderID",
            "getQuickSDKOrderID",
            "getIxviVexOrderID",
            "getLinYouOrderID",
            "getYueWenOrderID",
            "getFanSDKOrderID",
        };


        public CachedWaitingRequest(string eName, JsonData data, string weName)
        {
            this.EventName = eName;
            this.Data = data;
            this.WaitEventName = weName;
        }

        public void Resend()
        {
            ServerManager.Instance.Send(EventName, Data, WaitEventName);
        }
    }
}
