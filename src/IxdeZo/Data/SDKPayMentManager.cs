/*
 * Runs the payment cycle for the products in AllPurchaseList. StartPurchase builds an order id,
 * stores it with the product id in PlayerPrefs, reports the request and hands the order to the SDK
 * bridge. The SDK's answer reaches GetMsgFromSDK, which sends a "buy" request to the server, and
 * HandleCardPurchase turns the server's "buy" reply into a purchase mail. A "ReceivePurchaseMail"
 * event on the Data channel then marks the product bought, logs the recharge with the stored order
 * id and clears the stored pair.
 */
using System;
using LitJson;
using System.Collections;
using System.Collections.Generic;

namespace IxdeZo.Data
{
    /// <summary>
    /// SDK充值管理类
    /// </summary>
	[XLua.LuaCallCSharp(XLua.GenFlag.No)]
	[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class SDKPayMentManager : Singleton<SDKPayMentManager>
    {
        public bool IsPurchaseOpen = true;

        /// <summary>
        /// True as soon as any product has been bought at least once.
        /// </summary>
        public bool HavePurchase {
            get {
                foreach (var data in AllPurchaseList.Values) {
                    if (data.PurchaseTimes > 0) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Sums price times purchase count, e.g. two buys at 6 and one at 30 give 42.
        /// </summary>
        public int AccountTotalMoney {
            get {
                int money = 0;
                foreach (var data in AllPurchaseList) {
                    money += (int)data.Value.Price * (int)data.Value.PurchaseTimes;
                }
                return money;
            }
        }

        public Dictionary<string, PurchaseBaseInfo> AllPurchaseList = new Dictionary<string, PurchaseBaseInfo>();

        #region 事件处理

        [SingletonDataAttribute("InitEventListener")]
        public override void InitEventListener()
        {
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;

            // Subscribes EventHandler to the Data channel, where the purchase and compensation
            // mail events arrive.
            Register("Data");
        }

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        /// <summary>
        /// 过期
        /// </summary>
        public void Obsolete()
        {

        }

        public void EventHandler(string key, Hashtable hash)
        {
            if (key == "ReceivePurchaseMail")
            {
                string purchaseString = hash["newValue"].ToString();
                string purchaseId = string.Empty;
                // Finds the product whose ProductName equals the mail value; if several match, the
                // last one visited wins, and if none match, purchaseId stays empty.
                foreach (var item in AllPurchaseList)
                {
                    if (item.Value.ProductName == purchaseString) {
                        purchaseId = item.Value.ProductID;
                    }
                }
                if (AllPurchaseList.ContainsKey(purchaseId)) {
                    AllPurchaseList[purchaseId].PurchaseSuccess();
                    SumUpData();
                }

				var data = AllPurchaseList[purchaseId];
				
				// Adds up the purchase counts of all products; any total above 1 becomes 0, so the
				// logged value is 1 only when the total is exactly 1 and 0 otherwise.
				int totalTime = 0;

				foreach (var pur in AllPurchaseList) {
					totalTime += (int)pur.Value.PurchaseTimes;
				}

				if(totalTime > 1) {
					totalTime = 0;
				}
				
				IxviVexDataLog.LogRecharge(data.ProductID,
					totalTime,
					(int)data.Price,
					(int)data.RewardDiamond,
					DateTime.Now, data.ProductID, currentOrderId, string.Empty);
				
				// Clears the order pair and writes the empty values to PlayerPrefs, so
				// HandleMailDealMails no longer finds a pending order.
				currentOrderId = string.Empty;
                currentProductId = string.Empty;
                SaveTempPurchaseData(currentOrderId, currentProductId);
            }
            if (key == "ReceiveCompensateMail") {
                string compensate = hash["newValue"].ToString();
                string productId = string.Empty;

                // A compensation id maps to a product through LocalData's CompensateData; an
                // unknown id leaves productId empty.
                CompensateData dt = MonoSingleton<LocalData>.Instance.CompensateData.Find(t => t.CompensateId == compensate);
                if (dt != null) {
                    productId = dt.ProductId;
                }

                if (AllPurchaseList.ContainsKey(productId)) {
                AllPurchaseList[productId].PurchaseSuccess();
                SumUpData();
                }
            }
        }

        #endregion

        #region 付款

        /// <summary>
        /// 开始购买
        /// </summary>
        public void StartPurchase(PurchaseBaseInfo purchase)
        {
            currentOrderId = string.Empty;
            SDKPaymentInfo data = new SDKPaymentInfo();

            string orderId = string.Empty;                                      //计算交易订单号
            // Order id = server time as yyyyMMddHHmmss + hero UUID + the ProductID text after its
            // last dot + the purchase count padded to four digits. For example, ProductID
            // "pack.d6" bought 3 times adds "d6" and "0003". With no dot, LastIndexOf gives -1 and
            // the whole ProductID is used.
            orderId += MonoSingleton<ServerManager>.Instance.CurrentServerTime.ToString("yyyyMMddHHmmss");                         //订单号=当前时间+角色UUID
            orderId += User.Me.CurHero.HeroUUID;                                //+购物档次编号
            orderId += purchase.ProductID.Substring(purchase.ProductID.LastIndexOf(".") + 1, purchase.ProductID.Length - 1 - purchase.ProductID.LastIndexOf("."));
            orderId += purchase.PurchaseTimes.ToString("0000");                 //+购物次数

            data.ProductID = purchase.ProductID;
            data.OrderID = orderId;
            data.ProductName = purchase.ProductName;
            data.ProductDescribe = purchase.ProductDescribe;
            data.Price = (int)purchase.Price;

            currentOrderId = orderId;
            currentProductId = purchase.ProductID;
            // Stores the order before calling the SDK, so it outlives a restart during payment and
            // HandleMailDealMails can pick it up.
            SaveTempPurchaseData(currentOrderId, currentProductId);

            // 数据分析：请求充值
            DataAnalysisManager.SharedInstance.OnChargeRequest(orderId, purchase.ProductID, (int)purchase.Price, "CNY", (int)purchase.RewardDiamond, "AndroidSDK");

            SendMsgToSDK(data);
        }

        /// <summary>
        /// 发送请求到SDK
        /// </summary>
        /// <param name="payment">Payment.</param>
        public void SendMsgToSDK(SDKPaymentInfo payment)
        {
            MonoSingleton<MMSDKBrige>.Instance.Purchase(
                    payment.ProductID,
                    payment.OrderID,
                    payment.ProductName,
                    payment.ProductDescribe,
                    payment.Price
                );

            IxviVexBrige.OnEnterChargePage(payment.ProductName);
        }

        /// <summary>
        /// 接收来自SDK的4个信息，前三个已经在按钮的函数参数中确定，接收来自SDK的第四个：付款成功或失败
        /// </summary>
        public void GetMsgFromSDK(string json)
        {
            JsonData data = JsonMapper.ToObject(json);
            IDictionary purchaseFrom = data;
            // A reply with isSuccess false shows its des text and stops. A reply without isSuccess
            // is read as carrying ProductID and is forwarded to the server as a "buy" request.
            if (purchaseFrom.Contains("isSuccess"))
            {
                bool isSuccess = bool.Parse(purchaseFrom["isSuccess"].ToString());
                if (!isSuccess)
                {
                    MessageHelper.ShowShortMessage(new string[] { purchaseFrom["des"].ToString() });
                    return;
                }
            }
            else
            {
                GoPurchaseCallBack(purchaseFrom["ProductID"].ToString());
            }
        }

        public void GoPurchaseCallBack(string productId)
        {
            JsonData root = new JsonData();
            root["HeroUUID"] = User.Me.CurHero.HeroUUID;
            root["ProductId"] = productId;
            // The server's "buy" reply comes back through OnServerMessage to HandleCardPurchase.
            MonoSingleton<ServerManager>.Instance.Send("buy", root,"buy");
        }

        public void HandleCardPurchase(JsonData data)
        {
            string productId = data["productId"].ToString();

            // Month cards and purchase counts are refreshed from the reply before the mail is
            // built, so the counts are current when the mail is received.
            Singleton<MonthCardManager>.Instance.HandleLoginOrRefreshEvent(data);
            Singleton<PurchaseManager>.Instance.LoadPurchaseServerData(data);

            int mailId = int.Parse(data["mailId"].ToString());
            int rewardDiamond = int.Parse(data["diamond"].ToString());
            string localOrderId = data["localOrderId"].ToString();
            string sdkOrderId = data["sdkOrderId"].ToString();

            List<CommonRewardData> questRewardDataList = new List<CommonRewardData>();

            questRewardDataList.Add(new CommonRewardData(CommonRewardType.Diamond, rewardDiamond));

            // Builds a purchase-tagged mail holding the server's diamond amount under the server's
            // mail id, then tries to receive it at once.
            MailData mailData = new MailData();

            mailData.MailID = mailId.ToString();
            mailData.RewardInMailList = questRewardDataList;
            mailData.mailTag = MailTag.Purchase;

            currentProductId = productId;
            Singleton<MailBoxManager>.Instance.TryReceiveAMail(mailData);//领取邮件
        }


        /// <summary>
        /// 购买总额
        /// </summary>
        public void SumUpData() {
            // Reports success for the stored currentOrderId, so it must run before that id is
            // cleared, as EventHandler does.
            DataAnalysisManager.SharedInstance.OnChargeSuccess(currentOrderId);
        }

        public void HandleMailDealMails()
        {
            LoadTempPurchaseData();
            // With no stored order and product there is no pending purchase, so mails are left
            // alone; otherwise every unreceived purchase-tagged mail is received.
            if (string.IsNullOrEmpty(currentOrderId) || string.IsNullOrEmpty(currentProductId))
            {
                return;
            }

            List<MailData> mailDataList = Singleton<MailBoxManager>.Instance.CurrentMailDataList.FindAll(t => t.mailTag == MailTag.Purchase && t.IsReceived == false);

            for (int i = 0; i < mailDataList.Count; i++)
            {
                Singleton<MailBoxManager>.Instance.TryReceiveAMail(mailDataList[i]);
            }
        }

        /// <summary>
        /// 保存临时充值数据
        /// </summary>
        /// <param name="tempOrderId"></param>
        /// <param name="tempProductId"></param>
        public void SaveTempPurchaseData(string tempOrderId, string tempProductId)
        {
            // Keys are prefixed with the hero's BaseKey, so each hero keeps its own pending order.
            PlayerPrefsX.SetString(User.Me.CurHero.BaseKey + "_CurrentOrderId", currentOrderId);
            PlayerPrefsX.SetString(User.Me.CurHero.BaseKey + "_CurrentProductId", currentProductId);
        }

        /// <summary>
        /// 读取临时充值缓存
        /// </summary>
        public void LoadTempPurchaseData()
        {
            // Missing keys read as empty strings.
            currentOrderId = PlayerPrefsX.GetString(User.Me.CurHero.BaseKey + "_CurrentOrderId", string.Empty);
            currentProductId = PlayerPrefsX.GetString(User.Me.CurHero.BaseKey + "_CurrentProductId", string.Empty);
        }

        /// <summary>
        /// Order state shared by StartPurchase, the mail handlers and the PlayerPrefs copy; empty
        /// means no order is in progress.
        /// </summary>
        string currentOrderId = string.Empty;
        string currentProductId = string.Empty;
        #endregion

        #region 接收服务器函数
        private void OnServerMessage(string eventName, JsonData data)
        {
            // Only "buy" replies are handled; other server events are ignored here.
            if (eventName == "buy")
            {
                HandleCardPurchase(data);
            }
        }
        #endregion
    }
}
