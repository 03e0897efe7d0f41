/*
 * Defines a limited-time gift pack bought with diamonds. TimeLimitedGiftData is the config row,
 * TimeLimitedGift turns it into a purchasable offer with one reward, and TimeLimitedGiftSaveData
 * keeps only the purchase count per ID. GetReward checks the buyer's card or privilege requirement
 * first, then the purchase limit, then the diamond cost. Only after the cost passes does it raise
 * the count and grant the reward. Reset clears the count so the pack can be bought again.
 */
using LitJson;
using FensaVel.UI;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.Data
{
    /// <summary>
    /// 限时礼包活动数据基础类
    /// </summary>
    [Serializable]
    public class TimeLimitedGiftData
    {
        /// <summary>
        /// RewardType and NeedType hold enum member names, which the TimeLimitedGift constructor
        /// parses.
        /// </summary>
        public int ID;
        public string ActivityName;
        public int Price;
        public string RewardType;
        public int RewardID;
        public int RewardNum;
        public string NeedType;
        public int NeededNum;
        public string Discount;
        public int MaxPurchaseNum;
    }

    //—个限时礼包保存数据
    public class TimeLimitedGiftSaveData
    {
        /// <summary>
        /// Only the ID and the count are saved; price, limit and reward come from config again.
        /// </summary>
        public int ID;
        public int CurrentPurchaseNum;
    }

    /// <summary>
    /// 限时礼包文件数据bundle解析类
    /// </summary>
    public class TimeLimitedGift:BaseActivityInfo
    {
        public string Discount;
        public ObscuredInt Price;
        public ObscuredInt NeedNum;
        public ObscuredInt MaxPurchaseNum;
        public ObscuredInt CurrentPurchaseNum;

        /// <summary>
        /// 构造方法
        /// </summary>
        public TimeLimitedGift(TimeLimitedGiftData data)
        {
            RewardList = new List<CommonRewardData>();
            ID = data.ID;
            ActivityName = data.ActivityName;
            Price = data.Price;
            NeedNum = data.NeededNum;
            // Enum.Parse throws when the name is not an ActivityNeededType member, so the config
            // must use exact member names.
            TheNeededType=(ActivityNeededType)Enum.Parse(typeof(ActivityNeededType),data.NeedType);
            Discount = data.Discount;
            MaxPurchaseNum = data.MaxPurchaseNum;
            var reward = new CommonRewardData((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType),
                data.RewardID, data.RewardNum);
            RewardList.Add(reward);
            
        }

        public override string ActivitySource
        {
            get
            {
                return "限时特权礼包";
            }
        }

        /// <summary>
        /// Chooses which requirement GetReward checks; a type without a case in its switch needs
        /// nothing.
        /// </summary>
        public ActivityNeededType TheNeededType { get; private set; }
         
        /// <summary>
        /// 第二天刷新
        /// </summary>
        public void Reset()
        {
            // Setting the count to 0 makes IsReceived false again whenever MaxPurchaseNum is above
            // 0.
            CurrentPurchaseNum = 0;
        }

        public override ObscuredBool IsReceived 
        { 
            get {
                // The pack is sold out once the count reaches the limit: with a limit of 2, no
                // more can be bought after two purchases, and a limit of 0 is sold out from the
                // start.
                return CurrentPurchaseNum >= MaxPurchaseNum;
            } 
        }

        public override void GetReward()
        {
            
            switch (TheNeededType)
            {
                case ActivityNeededType.MonthCard:
                    
                    // When a requirement fails, the player is only offered a purchase page, and
                    // the method returns without changing the count.
                    if (!Singleton<MonthCardManager>.Instance.IsMonthCardUser)
                    {
                        Action noenoughAction = () => { Singleton<MMUIManager>.Instance.OpenWindow("MonthCardPopup"); };
                        MessageHelper.ShowNormalMessage("非月卡用户，是否前往购买？", noenoughAction);
                        return;
                    }
                    break;
                case ActivityNeededType.UltraCard:
                    if (!Singleton<MonthCardManager>.Instance.IsUltraCardUser)
                    {
                        Action noenoughAction = () => { Singleton<MMUIManager>.Instance.OpenWindow("MonthCardPopup"); };
                        MessageHelper.ShowNormalMessage("非至尊卡用户，是否前往购买？", noenoughAction);
                        return;
                    }
                    break;
                case ActivityNeededType.Privilege:
                    // The privilege level must be at least NeedNum: for example, NeedNum 3 rejects
                    // level 2 and accepts level 3.
                    if (Singleton<PrivilegeManager>.Instance.UserPrivilege < NeedNum)
                    {
                        Action noenoughAction = () => { Singleton<MMUIManager>.Instance.OpenWindow("EDPurchasePopup"); };
                        MessageHelper.ShowNormalMessage("VIP等级不足，是否前往充值？", noenoughAction);
                        return;
                    }
                    break;  
                 
            }

            if (IsReceived)
            {
                MessageHelper.ShowShortMessage("购买次数不足！");
                return;
            }

            // The count rises and the rewards are granted only when IsCostAvailable accepts the
            // diamond price; a rejected cost leaves the count unchanged.
            if (RewardHelper.IsCostAvailable(UsedItemType.Diamond, Price, "限时礼包", IxviVexDataLog.ConsumeChangeType.TimeLimitedGift))
            {
                CurrentPurchaseNum++;
                RewardHelper.GetReward(RewardList, RewardSourceType.Activity);
                RewardHelper.RewardFigureOut("购买限时礼包", RewardList, IxviVexDataLog.ChangeType.TimeLimitedGift);
                RewardHelper.ShowCommonRewardPopup(RewardList,0,0);
            }
           
        }

        
        public TimeLimitedGiftSaveData GetSaveData()
        {
            return new TimeLimitedGiftSaveData()
            {
                ID = ID,
                
                CurrentPurchaseNum = CurrentPurchaseNum,
            };
        }

        public void RefreshSaveData(TimeLimitedGiftSaveData data)
        {
            // Only the count is restored, onto an offer already built from config.
            CurrentPurchaseNum = data.CurrentPurchaseNum;
        }
    }
}
