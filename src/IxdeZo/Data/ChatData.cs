/*
 * Plain data for chat: a saved list of blocked users, and a single chat line with its sender and
 * optional red-pack fields. A lucky-pack state extends a chat line with counts of who has claimed,
 * diamonds handed out, this player's share and a log of names and diamond amounts.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace IxdeZo.Data
{
    public class BlackListSaveData
    {
        /// <summary>
        /// Starts as an empty list, so a fresh save can be added to without a null check.
        /// </summary>
        public List<BannedUserInfo> BlackList = new List<BannedUserInfo>();
    }


    public class BannedUserInfo
    {
        public string HeroName;
        public string HeroUUID;
        public string HeroType;
    }

    public class ChatLineData
    {
        public string SenderName;
        public string SenderUUID;
        public int SendUserLevel;
        public string Content; //聊天内容
        public bool iscached; // 聊天内容是否被缓存
        public DateTime SendTime;
        public bool isGuildMsg;
        public HeroType SenderHeroType;
        public ChatLineTypeEnum chatLineType;
        public int RedPackTotal;
        public int AttenderTotal;
        public RedPackTypeEnum RedPackType;
        public int RedPackID;

        public ChatLineData(string sn, int sul, string ct, string UUID, DateTime dt, bool isguild, HeroType ht)
        {
            SenderName = sn;
            SendUserLevel = sul;
            Content = ct;
            SenderUUID = UUID;
            SendTime = dt;
            isGuildMsg = isguild;
            SenderHeroType = ht;
        }

        /// <summary>
        /// Leaves every field at its default. LuckyPackState, which declares no constructor, relies
        /// on this as its base constructor.
        /// </summary>
        public ChatLineData()
        {
        }
    }

    public class LuckyPackLog
    {
        public string Name;
        public int DiamondNum;
    }

    public class LuckyPackState : ChatLineData
    {
        public int curAttenderCount;
        public int curDiamondOut; // 当前已经发出去的钻石数目
        public ObscuredInt MyDiamondCount; // 我 当前领取到的钻石数
        public bool isDiamondGet; // 当前红包是否已经领取
        /// <summary>
        /// Starts empty, so log entries can be appended without a null check.
        /// </summary>
        public List<LuckyPackLog> LogList = new List<LuckyPackLog>();
    }
}
