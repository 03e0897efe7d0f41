/*
 * Keeps the player's mailbox list and moves it to and from the server: requests go out through
 * ServerManager.Send, and OnServerMessage routes the replies once InitEventListener has subscribed
 * it. Both list paths, a "getMailList" reply and account init data, clear CurrentMailDataList and
 * rebuild it through DealJsonArray, then set IsNewMailInBox and cast "RecieveAMail" or "ZeroMail".
 * To claim one mail, TryReceiveAMail throttles repeat attempts and records WaitingMail, and
 * ReceiveAMail grants rewards only for a reply that matches WaitingMail. Batch claims go through
 * TryReceiveAllMails and the "batchReceive" reply, which marks matching local mails received and
 * grants their combined rewards.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using UnityEngine.Events;
using XLua;
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// 邮箱逻辑层（主要用来操作和存储数据）
    /// </summary>
    [Hotfix]
	[LuaCallCSharp]
    public class MailBoxManager : Singleton<MailBoxManager>
    {
        /// <summary>
        /// Holds the loaded mails. The claim handlers flip IsReceived on these same objects.
        /// ResetMailBoxData replaces the list instance, so a caller still holding the old reference
        /// keeps the old contents.
        /// </summary>
        public List<MailData> CurrentMailDataList = new List<MailData>();
        
        /// <summary>
        /// Only one mail can be pending at a time. A later TryReceiveAMail overwrites this, and
        /// ReceiveAMail then drops any reply for the earlier mail through its id check.
        /// </summary>
        private MailData WaitingMail;
        /// <summary>
        /// Stores the caller's list by reference, not a copy.
        /// </summary>
        private List<MailData> WaitingMailList = new List<MailData>();

        public MailData BeingReadingMail;
        
        /// <summary>
        /// Set true after a non-empty list load or a "newMail" push. Set false after an empty list
        /// load or ResetMailBoxData.
        /// </summary>
        public bool IsNewMailInBox;

        /// <summary>
        /// Window in seconds during which a repeat claim of the same mail id is ignored.
        /// </summary>
        private int timeDistance = 5;
        
        /// <summary>
        /// Maps MailID to the server time of the last claim request sent for it. ResetMailBoxData
        /// leaves it as is.
        /// </summary>
        private Dictionary<string,DateTime> tryReceiveMailTime = new Dictionary<string, DateTime>();
        
        /// <summary>
        /// 数据初始化
        /// </summary>
        public MailBoxManager()
        {
            // Runs the override below, which does nothing.
            InitClassData();
        }
        public override void InitClassData()
        {
        }
        /// <summary>
        /// 向服务器请求邮件数据
        /// </summary>
        public void AskForServerData()
        {
            JsonData reqData = new JsonData();
            // The server identifies the player by the current hero's UUID, so User.Me.CurHero must
            // be set before this is called.
            reqData["myUUID"] = User.Me.CurHero.HeroUUID;
            // OnServerMessage handles a successful "getMailList" event by rebuilding the list from
            // its "emailData".
            MonoSingleton<ServerManager>.Instance.Send("getMailList", reqData, "getMailList");
        }

        /// <summary>
        /// 向服务器获取一封邮件
        /// </summary>
        private void AskServerToReceiveAMail(MailData thisMail)
        {
            JsonData reqData = new JsonData();
            reqData["mailId"] = thisMail.MailID;
            reqData["myUUID"] = User.Me.CurHero.HeroUUID;
            //设置这个是等待处理的mail
            WaitingMail = thisMail;

            // A successful "receiveMailReward" event carries the claimed mail under "mail" and is
            // passed to ReceiveAMail.
            MonoSingleton<ServerManager>.Instance.Send("receiveMailReward", reqData, "receiveMailReward");

            Debug.LogError("Ask Server To Receive Mail"+thisMail.MailID);
        }
        /// <summary>
        /// 向服务器获取所有邮件
        /// </summary>
        private void AskServerToReceiveAllMail()
        {
            JsonData reqData = new JsonData();
            reqData["myUUID"] = User.Me.CurHero.HeroUUID;
            // No mail ids are sent, so the server chooses which mails to claim. Its "MailList"
            // reply is handled by ReceiveAllMails(JsonData).
            MonoSingleton<ServerManager>.Instance.Send("batchReceive", reqData, "batchReceive");
            
        }
        /// <summary>
        /// 处理邮箱列表数据
        /// </summary>
        /// <param name="dataList"></param>
        private void DealJsonMailList(JsonData dataList)
        {
            // Clearing first makes the list mirror the reply exactly. Without it, mails from
            // earlier loads would be duplicated.
            CurrentMailDataList.Clear();
            for (int i = 0; i < dataList.Count; i++)
            {
                DealJsonArray(dataList[i]);
            }

            // This event is cast even for an empty reply. For zero entries IsNewMailInBox goes
            // true and then false, and "ZeroMail" follows.
            Singleton<MessageManager>.Instance.CastEvent("Data","RecieveAMail");
            IsNewMailInBox = true;
            if (dataList.Count == 0)
            {
                IsNewMailInBox = false;
                Singleton<MessageManager>.Instance.CastEvent("Data", "ZeroMail");
            }
        }

        /// <summary>
        /// Parses one mail object and appends it to CurrentMailDataList. Enum.Parse, float.Parse
        /// and bool.Parse throw on unexpected text, which stops the whole list build partway, with
        /// earlier entries already added.
        /// </summary>
        private void DealJsonArray(JsonData data)
        {
            List<CommonRewardData> rewardInMailList = new List<CommonRewardData>();
            JsonData itemList = data["RewardInMailList"];
            for (int j = 0; j < itemList.Count; j++)
            {
                JsonData jsonItem = itemList[j];
                string type = jsonItem["Type"].ToString();
                // The server's "Honor" is renamed to the enum member name "Honour" before
                // Enum.Parse.
                if (type == "Honor")
                {
                    type = "Honour";
                }
                // Value is parsed as a float and later truncated to int. For example, "12.7"
                // becomes a reward amount of 12.
                float value = float.Parse(jsonItem["Value"].ToString());
                int id = 0;
                // Entries without "ID" use id 0, for reward types that need no specific object.
                if (jsonItem.Contains("ID"))
                {
                    id = int.Parse(jsonItem["ID"].ToString());
                }
                if (type == "Honor")
                {
                    type = "Honour";
                }
                CommonRewardData temp = RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), type), id, (int)value);
                rewardInMailList.Add(temp);
            }
            string mailId = data["MailId"].ToString();
            string mailTitle = data["MailTitle"].ToString();
            string mailText = data["MailText"].ToString();
            string senderName = data["SenderName"].ToString();
            string sendTime = data["SendTime"].ToString();
            // bool.Parse ignores case, so the "True" or "False" produced by a JSON boolean's
            // ToString parses.
            bool isReceived = bool.Parse(data["IsReceived"].ToString());
            // The tag text must name a MailTag member exactly, such as "Normal", "Purchase" or
            // "Compensate".
            MailTag mailTag = (MailTag) Enum.Parse(typeof(MailTag),data["Tag"].ToString());
            var temp1 = new MailData();
            temp1.Initialize(mailId, mailTitle, mailText,
                senderName, sendTime,
                rewardInMailList, mailTag);
            // Set after Initialize because Initialize takes no received flag.
            temp1.IsReceived = isReceived;
            CurrentMailDataList.Add(temp1);
        }

        [SingletonDataAttribute("InitEventListener")]
        public override void InitEventListener()
        {
            // Both subscriptions use +=, so calling this twice would handle every message twice.
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;
            // Account login data also carries "emailData", which DealInitMailList parses the same
            // way as a list reply.
            Singleton<AccountManager>.Instance.ServerDataEvent += DealInitMailList;
        }


        /// <summary>
        /// 当服务器返回数据后，处理服务器信息
        /// </summary>
        /// <param name="eventName">事件名</param>
        /// <param name="data">服务器返回过来的数据</param>
        private void OnServerMessage(string eventName, JsonData data)
        {
            
            //如果eventName成功消息是请求服务器返回邮箱数据
            if (eventName == "getMailList"&&(bool)data["isSuccess"])
            {
                // Each event name is checked on its own, and only when "isSuccess" is true. Failed
                // replies are ignored silently.
                DealJsonMailList(data["emailData"]);
            }
            if (eventName == "receiveMailReward"&&(bool)data["isSuccess"])
            {
                ReceiveAMail(data["mail"]);
            }
            if (eventName == "batchReceive"&&(bool)data["isSuccess"])
            {
                ReceiveAllMails(data);
            }
            if (eventName=="newMail"&&(bool)data["isSuccess"])
            {
                // A push only raises the flag and updates NewLogicManager. The list itself is not
                // refetched here.
                IsNewMailInBox = true;
                Singleton<NewLogicManager>.Instance.UpdateMailLogicData();
            }
        }
        
  
        public void RefreshMailBoxDataList()
        {
        }
        
        

        public void TryReceiveAMail(MailData thisMail)
        {
            // First attempt for this id: record the time and send the request at once.
            if (!tryReceiveMailTime.ContainsKey(thisMail.MailID))
            {
                tryReceiveMailTime.Add(thisMail.MailID,MonoSingleton<ServerManager>.Instance.CurrentServerTime);
                AskServerToReceiveAMail(thisMail);
            }
            else
            {   
                var timeSpan = (MonoSingleton<ServerManager>.Instance.CurrentServerTime) - (tryReceiveMailTime[thisMail.MailID]);
                // Inclusive window measured in server time. With a request at 100 s, a retry at
                // 105 s is ignored (5 ≤ 5) and a retry at 106 s is sent.
                if (timeSpan.TotalSeconds <= timeDistance)
                {
                    return;
                }
                // The timestamp is refreshed only when a request is actually resent, so the
                // 5-second window restarts from the latest send.
                tryReceiveMailTime[thisMail.MailID] = MonoSingleton<ServerManager>.Instance.CurrentServerTime;
                AskServerToReceiveAMail(thisMail);
            }
        }

        public void ReceiveAMail(JsonData data)
        {
            List<CommonRewardData> temp = new List<CommonRewardData>();
            string titlestr=data["MailTitle"].ToString();
            string contentStr=data["MailText"].ToString();
            string mailTag = data["Tag"].ToString();
            string mailID = data["MailId"].ToString();
            // Ignores replies for any mail other than the pending one, for example after a second
            // claim replaced WaitingMail.
            if (WaitingMail.MailID!=mailID)
            {
                return;
            }            
            // Stops a repeated reply from granting the same rewards twice.
            if (WaitingMail.IsReceived)
            {
                return;
            }
            JsonData list = data["RewardInMailList"];
            for (int i = 0; i < list.Count; i++)
            {
                JsonData jsonItem = list[i];
                string type = jsonItem["Type"].ToString();
                if (type == "Honor")
                {
                    type = "Honour";
                }
                float value = float.Parse(jsonItem["Value"].ToString());
                int id = 0;
                if (jsonItem.Contains("ID"))
                {
                    id = int.Parse(jsonItem["ID"].ToString());
                }
                if (type == "Honor")
                {
                    type = "Honour";
                }
                CommonRewardData temp1 = RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), type), id, (int)value);
                temp.Add(temp1);
            }



            // Shows the popup, then grants the rewards, then marks the mail received and notifies
            // listeners.
            RewardHelper.ShowCommonRewardPopup(temp);
            RewardHelper.GetReward(temp, RewardSourceType.Mail);
            
            // Marks the object that was passed to TryReceiveAMail.
            WaitingMail.IsReceived = true;
            Singleton<MessageManager>.Instance.CastEvent("Data","RecieveAMail");
            //埋点
            if (mailTag == "Normal")
            {
                RewardHelper.RewardFigureOut("领取邮件",
                    temp, IxviVexDataLog.ChangeType.MailReceive);
            }
            if (mailTag == "Purchase")
            {
                Singleton<MessageManager>.Instance.CastEvent("Data",null,contentStr,
                    "ReceivePurchaseMail");
                RewardHelper.RewardFigureOut("领取购买邮件",
                    temp, IxviVexDataLog.ChangeType.PurchaseMail);
            }
            if (mailTag == "Compensate")
            {
                var contentStr2 = contentStr;
                Singleton<MessageManager>.Instance.CastEvent("Data",null,contentStr2,
                    "ReceiveCompensateMail");
                RewardHelper.RewardFigureOut("领取补偿邮件",
                    temp, IxviVexDataLog.ChangeType.CompensateMail);
            }
        }

        public void TryReceiveAllMails()
        {
            var containSpecial = false;
            // Looks for any unclaimed Purchase or Compensate mail to warn about.
            foreach (var mail in CurrentMailDataList)
            {
                if (mail.mailTag==MailTag.Purchase||mail.mailTag==MailTag.Compensate)
                {
                    if (!mail.IsReceived)
                    {
                        containSpecial = true;
                        break;
                    }
                }
            }
            if (containSpecial)
            {
                // This is only a warning; the batch request below is still sent.
                MessageHelper.ShowShortMessage("补偿或购买邮件请手动领取！");
            }
            AskServerToReceiveAllMail();
        }

        public void TryReceiveSomeMails(List<MailData> list)
        {
            
            WaitingMailList = list;
        }
        
        
        /// <summary>
        /// Client-only batch claim that sends nothing to the server. It grants each unreceived mail
        /// that is not tagged Purchase or Compensate. For example, three Normal mails with one
        /// already claimed give two grants and one combined popup.
        /// </summary>
        public void ReceiveAllMails()
        {
//          在本地重新计算即可 暂时在这里发奖励和显示
            List<CommonRewardData> temp = new List<CommonRewardData>();
            List<MailData> mailList = CurrentMailDataList.FindAll(t => t.mailTag != MailTag.Purchase&&t.mailTag!=MailTag.Compensate);
            foreach (var mailData in mailList)
            {
                if (!mailData.IsReceived)
                {
                    // Each mail is granted and logged separately, while the popup shows all
                    // rewards together.
                    RewardHelper.GetReward(mailData.RewardInMailList, RewardSourceType.Mail);
                    RewardHelper.RewardFigureOut("领取邮件",
                        mailData.RewardInMailList, IxviVexDataLog.ChangeType.MailReceive);
                    foreach (var every in mailData.RewardInMailList)
                    {
                        temp.Add(every);
                    }
                }
                // Runs for every non-special mail, including those already received.
                mailData.IsReceived = true;
            }
            
            // The popup and event are skipped when nothing was granted.
            if (temp.Count>0)
            {
                RewardHelper.ShowCommonRewardPopup(temp);
                Singleton<MessageManager>.Instance.CastEvent("Data","RecieveAMail");
            }
        }


        /// <summary>
        /// Handles the server's batch reply. Mail ids with no local entry are ignored. All rewards
        /// are granted in one call and logged as normal mail whatever their tag.
        /// </summary>
        public void ReceiveAllMails(JsonData data)
        {
            JsonData mailList = data["MailList"];
            List<CommonRewardData> temp = new List<CommonRewardData>();
            for (int j = 0; j < mailList.Count; j++)
            {
                JsonData mail = mailList[j];
                string titlestr = mail["MailTitle"].ToString();
                string contentStr = mail["MailText"].ToString();
                string mailTag = mail["Tag"].ToString();
                string mailID = mail["MailId"].ToString();
                foreach (var currentMailData in CurrentMailDataList)
                {
                    if (currentMailData.MailID==mailID)
                    {
                        if (currentMailData.IsReceived)
                        {
                            // This skips to the next local mail, so an already received mail adds
                            // no rewards.
                            continue;
                        }
                        JsonData list=mail["RewardInMailList"];
                        for (int i = 0; i < list.Count; i++)
                        {
                            JsonData jsonItem = list[i];
                            string type = jsonItem["Type"].ToString();
                            if (type == "Honor")
                            {
                                type = "Honour";
                            }
                            float value = float.Parse(jsonItem["Value"].ToString());
                            int id = 0;
                            if (jsonItem.Contains("ID"))
                            {
                                id = int.Parse(jsonItem["ID"].ToString());
                            }
                            if (type == "Honor")
                            {
                                type = "Honour";
                            }
                            CommonRewardData temp1 = RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), type), id, (int)value);
                            temp.Add(temp1);
                        }
                        // Marked only after all of its reward entries have been parsed.
                        currentMailData.IsReceived = true;
                    }
                }
            }

            if (temp.Count>0)
            {
                RewardHelper.ShowCommonRewardPopup(temp);
                Singleton<MessageManager>.Instance.CastEvent("Data","RecieveAMail");
            }
            
            // Runs even when temp is empty, unlike the popup above.
            RewardHelper.GetReward(temp, RewardSourceType.Mail);
            RewardHelper.RewardFigureOut("领取邮件",
                temp, IxviVexDataLog.ChangeType.MailReceive);

        }
        /// <summary>
        /// 当账户管理器传来初始化邮件列表数据时触发
        /// </summary>
        /// <param name="data"></param>
        private void DealInitMailList(JsonData data)
        {
            //先清头
            JsonData mailData = data["emailData"];
            
            // Same rebuild as DealJsonMailList, taking "emailData" from the account payload.
            CurrentMailDataList.Clear();

            for (int i = 0; i < mailData.Count; i++)
            {
               DealJsonArray(mailData[i]);
            }
            Singleton<MessageManager>.Instance.CastEvent("Data","RecieveAMail");
            IsNewMailInBox = true;
            if (mailData.Count==0)
            {
                IsNewMailInBox = false;
                Singleton<MessageManager>.Instance.CastEvent("Data","ZeroMail");
            }
        }


        //当账号登出时执行
        public void ResetMailBoxData()
        {
            // Assigns a new list rather than clearing the old one. WaitingMail and
            // tryReceiveMailTime are kept.
            CurrentMailDataList = new List<MailData>();
            IsNewMailInBox = false;
        }

        /// <summary>
        /// Linear scan that returns the first mail with a matching id, or null if there is none.
        /// </summary>
        public MailData GetMailDataByID(string ID)
        {
            foreach (var mail in CurrentMailDataList)
            {
                if (mail.MailID==ID)
                {
                    return mail;
                }
            }
            return null;
        }
    }
}
