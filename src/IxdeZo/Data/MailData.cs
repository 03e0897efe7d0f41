/*
 * Holds one parsed mail: its id, texts, sender, send time, tag, received flag and reward list.
 * Initialize fills every field except IsReceived, which callers set afterwards.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using UnityEngine.Events;
using UnityEngine.UI;
using XLua;

namespace IxdeZo.Data
{
    public class MailData
    {
        public string MailID;
        public string MailTitle;
        public string MailText;
        public string SenderName;
        public string SendTime;
        public MailTag mailTag;
        public bool IsReceived;
        /// <summary>
        /// Starts empty, so a MailData that was never initialized still has a non-null list.
        /// </summary>
        public List<CommonRewardData> RewardInMailList =new List<CommonRewardData>();

        public void Initialize(string MailID,
                               string title,
                                string text,
                                string name,
                                string time,
                                List<CommonRewardData> itemList,
                                MailTag mailTag)
        {
            this.MailID = MailID;
            MailTitle = title;
            MailText = text;
            SenderName = name;
            SendTime = time;
            // Stores the caller's list by reference, replacing the default empty one.
            RewardInMailList = itemList;
            this.mailTag = mailTag;
        }
    }
}
