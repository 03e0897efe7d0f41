/*
 * Holds a pending purchase order so it can be queried again with the server, and stores it as JSON
 * in PlayerPrefs. The three-argument constructor builds a MiOrder without saving it. The
 * five-argument one builds an IOSOrder that carries a product id and receipt, and saves it at
 * once. Send picks the request event from CurOrderType and packs the fields that type needs.
 */
using LitJson;
using UnityEngine;

namespace IxdeZo
{
    public class CachedOrder
    {
        public enum OrderType
        {
            MiOrder,
            IOSOrder,
            GooglePlayOrder
        }

        /// <summary>
        /// Defaults to MiOrder, and neither constructor sets GooglePlayOrder, so that type is only
        /// reached by assigning this public field.
        /// </summary>
        public OrderType CurOrderType = OrderType.MiOrder;
        /// <summary>
        /// 本地用户id
        /// </summary>
        public string UserId;
        /// <summary>
        /// CP订单号
        /// </summary>
        public string CpOrderId;
        //角色的唯一uuid
        public string HeroUUId;
        /// <summary>
        /// 商品id
        /// </summary>
        public string ProductId;
        /// <summary>
        /// 验证信息
        /// </summary>
        public string Receipt;


        public CachedOrder(string userId, string orderId, string uuid)
        {
            this.UserId = userId;
            this.CpOrderId = orderId;
            this.HeroUUId = uuid;
            CurOrderType = OrderType.MiOrder;
        }

        /// <summary>
        /// Stores the order in PlayerPrefs before returning, so it is cached even if Send is never
        /// called.
        /// </summary>
        public CachedOrder(string userId, string orderId, string uuid, string productId, string receipt)
        {
            this.UserId = userId;
            this.CpOrderId = orderId;
            this.HeroUUId = uuid;
            this.ProductId = productId;
            this.Receipt = receipt;
            CurOrderType = OrderType.IOSOrder;

            CacheToLocalData();
        }

        public void CacheToLocalData()
        {
            var str = JsonHelper.Serialize(this);
            // The key comes from the current hero's UUID, not from HeroUUId, so each hero has one
            // slot and a later order overwrites an earlier one.
            PlayerPrefs.SetString(User.Me.CurHero.HeroUUID + "_CachedOrder", str);
        }

        public void Send()
        {
            JsonData jdata = new JsonData();

            // Each event name is passed again as the wait event name. MiOrder sends only the three
            // ids, while the other two types add productID and receipt_data.
            switch (CurOrderType)
            {
                case OrderType.MiOrder:
                    jdata["userID"] = this.UserId;
                    jdata["cpOrderId"] = this.CpOrderId;
                    jdata["heroUUID"] = this.HeroUUId;
                    ServerManager.Instance.Send("queryOrder", jdata, "queryOrder");
                    break;
                case OrderType.IOSOrder:
                    jdata["userID"] = this.UserId;
                    jdata["cpOrderId"] = this.CpOrderId;
                    jdata["heroUUID"] = this.HeroUUId;
                    jdata["productID"] = this.ProductId;
                    jdata["receipt_data"] = this.Receipt;
                    ServerManager.Instance.Send("queryIOSOrder", jdata, "queryIOSOrder");
                    break;
                case OrderType.GooglePlayOrder:
                    jdata["userID"] = this.UserId;
                    jdata["cpOrderId"] = this.CpOrderId;
                    jdata["heroUUID"] = this.HeroUUId;
                    jdata["productID"] = this.ProductId;
                    jdata["receipt_data"] = this.Receipt;
                    ServerManager.Instance.Send("queryGooglePlayOrder", jdata, "queryGooglePlayOrder");
                    break;
            }
            

        }
    }
}
