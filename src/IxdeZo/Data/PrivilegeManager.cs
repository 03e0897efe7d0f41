/*
 * Holds the VIP (privilege) tables and the reward tasks built on them. PrivilegeManager turns
 * local config rows into three lookups (level data, per-level description lists and per-level gift
 * tasks), then keeps the player's level and total top-up in step with server JSON on login,
 * refresh and "buy" messages. Gift tasks persist only their VIPID and received flag; Save writes
 * these locally and to the server, and Load or LoadFromServer read them back into entries that
 * must already exist. The activity classes add purchase-gated tasks that read their state from
 * other manager singletons, such as seven-day diamond offers that check card ownership or VIP
 * level before charging.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using IxdeZo.Data;
using LitJson;
using CodeStage.AntiCheat.ObscuredTypes;
using FensaVel.UI;
using XLua;

namespace IxdeZo.Data
{
    #region  LocalData类

    /// <summary>
    /// One config row per VIP level; InitLocalData wraps each row in a PrivilegeDataInfo keyed by
    /// ID, so IDs must be unique or Dictionary.Add throws.
    /// </summary>
    [Serializable]
    public class PrivilegeData
    {
        public int ID;
        public int TargetDiamond;
        public float OffLineProfit;
        public int FastFightTime;
        public int PurchaseGoldTime;
        public int StageRushBuyTime;//这个是剧情副本扫荡的购买次数
        public int DungeonStageRushBuyTime;//这个是限时副本扫荡的
        public int PvpBuyTime;
        public int BlackStoreRefreshTime;
        public int BuildTime;
        public float PurchaseGoldProfit;
        public int GuildStoreRefreshTime;
        public int DiamondPlateTime;
        public int ThrowTimes;
    }

    /// <summary>
    /// VIP VIP福利的VIP描述
    /// </summary>
    [Serializable]
    public class VIPDescribeLabel
    {
        /// <summary>
        /// Each row carries one description line per VIP level 0 to 15; InitLocalData reads the
        /// table column by column, so a level's description is the non-empty cells of its column in
        /// row order.
        /// </summary>
        public string VIP0Label;
        public string VIP1Label;
        public string VIP2Label;
        public string VIP3Label;
        public string VIP4Label;
        public string VIP5Label;
        public string VIP6Label;
        public string VIP7Label;
        public string VIP8Label;
        public string VIP9Label;
        public string VIP10Label;
        public string VIP11Label;
        public string VIP12Label;
        public string VIP13Label;
        public string VIP14Label;
        public string VIP15Label;
    }

    /// <summary>
    /// VIP礼包奖励表
    /// 原“特权礼包数据表”
    /// </summary>
    [Serializable]
    public class VIPRewardData
    {
        /// <summary>
        /// Several rows may share a VIPID; InitLocalData merges them into one PrivilegeRewardInfo
        /// whose reward list keeps the rows' order.
        /// </summary>
        public int VIPID;
        /// <summary>
        /// Parsed with Enum.Parse, which is case-sensitive and throws ArgumentException when the
        /// text names no CommonRewardType member.
        /// </summary>
        public string RewardType;
        public int RewardID;
        public int RewardNum;
    }

    /// <summary>
    /// 原 晶石礼包表
    /// </summary>
    [Serializable]
    public class PrivilegeDiamondData
    {
        public int GetTime;
        public int DiamondCost;
        public int Id;
        public int Weight;
        public string RewardType;
        public int RewardID;
        public int RewardNum;
    }

    #endregion

    #region  任务系统类 fb 特权礼包表

    /// <summary>
    /// 特权礼包 （原VIP福利）
    /// 记录的是 特权 和 它对应的奖励
    /// </summary>
    public class PrivilegeRewardInfo : BaseTaskInfo
    {
        /// <summary>
        /// Built by PrivilegeManager from the VIP gift table, with the shared reward list taken as
        /// given.
        /// </summary>
        public PrivilegeRewardInfo(List<CommonRewardData> theList, int id,
            int targetValue)
        {
            this.ID = id;
            RewardList = theList;
            TargetValue = id; //特权
        }

        public override string TaskSource
        {
            get { return "特权礼包"; }
        }

        /// <summary>
        /// 领取 对应 特权所拥有的 特权礼包
        /// </summary>
        public override void FinishTask()
        {
            // IsCompleted comes from the base task; when it is false, nothing is granted and only
            // a short message is shown.
            if (IsCompleted)
            {
                RewardHelper.GetReward(RewardList, RewardSourceType.Privilege);
                RewardHelper.RewardFigureOut("特权礼包", RewardList, IxviVexDataLog.ChangeType.PrivilegeGift);
                // Set after the rewards are granted and logged; the flag lives only in memory
                // until PrivilegeManager.Save writes it out, which ReceiveReward does right after
                // this call.
                isReceived = true;
                RewardHelper.ShowCommonRewardPopup(RewardList);
                // PrivilegeManager listens on the "Data" channel too, but its handler ignores the
                // "ReceiveVIP" key, so this broadcast only reaches other listeners.
                Singleton<MessageManager>.Instance.CastEvent("Data", "ReceiveVIP");
            }
            else
            {
                MessageHelper.ShowShortMessage("尚未达到vip等级！");
            }
        }

        /// <summary>
        /// Only the ID and the received flag are persisted; the reward list is rebuilt from config
        /// on every start, so a config change to rewards takes effect for saved players.
        /// </summary>
        public PrivilegeRewardSaveData GetSaveData()
        {
            return new PrivilegeRewardSaveData() { VIPID = ID, IsReceived = IsReceived, };
        }

        public void RefreshRewardData(PrivilegeRewardSaveData data)
        {
            // Restores only the received flag; whether the level is reached is worked out again
            // through RefreshData from the current level.
            isReceived = data.IsReceived;
        }

    }

    /// <summary>
    /// 特权礼包 存储数据
    /// </summary>
    public class PrivilegeRewardSaveData
    {
        public int VIPID;
        public bool IsReceived;
    }

    #endregion

    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public class PurchaseActivityInfo : BaseActivityInfo
    {
        public PurchaseActivityInfo(EDActivityData data) : base(data) { }
    }

    #region 首冲活动

    public class FirstBuyActivityInfo : BaseActivityInfo
    {
        /// <summary>
        /// Copies ID, name and target onto the instance after the base constructor, so these three
        /// fields match the activity row.
        /// </summary>
        public FirstBuyActivityInfo(EDActivityData data) : base(data) 
        {
            ID = data.ID;
            ActivityName = data.ActivityName;
            TargetValue = data.TargetValue;
        }

        /// <summary>
        /// Holds no state of its own: rewards, completion and received state are all read live from
        /// other managers, so this object never needs saving.
        /// </summary>
        public override List<CommonRewardData> RewardList
        {
            get
            {
                return Singleton<EDActivityManager>.Instance.FirstBuyRewardList;
            }
        }

        public override ObscuredBool IsCompleted
        {
            get
            {
                return Singleton<SDKPayMentManager>.Instance.HavePurchase;
            }
        }

        public override ObscuredBool IsReceived
        {
            get
            {
                return Singleton<EDActivityManager>.Instance.IsFirstBuyGet;
            }
        }

        /// <summary>
        /// Claiming is handed to EDActivityManager, which owns the first-purchase received flag
        /// read by IsReceived.
        /// </summary>
        public override void GetReward()
        {
            Singleton<EDActivityManager>.Instance.GetFristBuyReward();
        }
    }

    #endregion

    #region 每日充值

    public class DailyDiamondActivityInfo : BaseActivityInfo
    {
        public DailyDiamondActivityInfo(EDActivityData data) : base(data)
        { }

        public override ObscuredBool IsCompleted
        {
            get
            {
                // Completion compares today's top-up total with the row's target, e.g. target 100
                // and a total of 120 gives true, while 99 gives false.
                return Singleton<PurchaseActivityManager>.Instance.DailyPurchaseSumValue >= TargetValue;
            }
        }
    }

    #endregion

    // 7日消费
    public class SevenDayDiamondActivityInfo : BaseTaskInfo
    {
        public ObscuredInt Price;
        public ObscuredInt NeedNum;

        /// <summary>
        /// One instance per SevenDayActivity row; both Enum.Parse calls throw when NeedType or
        /// RewardType text does not exactly match an enum member name.
        /// </summary>
        public SevenDayDiamondActivityInfo(SevenDayActivity data)//LocalData活动文件中（LocalData中的SevenDayActivity类）的对象
        {
            RewardList = new List<CommonRewardData>();

            ID = data.ID;
            TaskDescribe = data.ActivityName;
            Price = data.Price;
            NeedNum = data.NeededNum;
            TaskTypeKey = TaskType.PurchaseDiamond;
            // NeedType picks the gate FinishTask and IsCompleted apply: month card, ultra card or
            // VIP level against NeedNum.
            TheNeededType = (ActivityNeededType)Enum.Parse(typeof(ActivityNeededType), data.NeedType);

            CommonRewardData reward = new CommonRewardData((CommonRewardType)Enum.Parse(typeof(CommonRewardType),
                                                                                        data.RewardType),
                                                            data.RewardID,
                                                            data.RewardNum);
            RewardList.Add(reward);
        }

        public override string TaskSource
        {
            get
            {
                return "七日消费";
            }
        }

        /// <summary>
        ///  需要的条件，如是月卡，至尊卡，还是特权等
        /// </summary>
        public ActivityNeededType TheNeededType { get; private set; }

        /// <summary>
        /// Runs its own gate instead of reading IsCompleted: when the condition fails it offers a
        /// purchase window and returns before any diamonds are charged.
        /// </summary>
        public override void FinishTask()
        {
            switch (TheNeededType)
            {
                case ActivityNeededType.MonthCard:
                    if (!Singleton<MonthCardManager>.Instance.IsMonthCardUser)
                    {
                        Action sure = () =>
                            {
                                Singleton<MMUIManager>.Instance.OpenWindow("MonthCardPopup");
                            };
                        MessageHelper.ShowNormalMessage("非月卡用户，是否前往购买？", sure);
                        return;
                    }
                    break;
                case ActivityNeededType.UltraCard:
                    if (!Singleton<MonthCardManager>.Instance.IsUltraCardUser)
                    {
                        Action sure = () =>
                            {
                                Singleton<MMUIManager>.Instance.OpenWindow("MonthCardPopup");
                            };
                        MessageHelper.ShowNormalMessage("非至尊卡用户，是否前往购买？", sure);
                        return;
                    }
                    break;
                case ActivityNeededType.Privilege:
                    // Example: NeedNum 3 with UserPrivilege 2 shows the top-up prompt and stops;
                    // UserPrivilege 3 passes.
                    if (Singleton<PrivilegeManager>.Instance.UserPrivilege < NeedNum)
                    {
                        Action sure = () =>
                            {
                                Singleton<MMUIManager>.Instance.OpenWindow("EDPurchasePopup");
                            };
                        MessageHelper.ShowNormalMessage("VIP等级不足，是否前往充值？", sure);
                        return;
                    }
                    break;
                default:
                    break;
            }

            // After the gate, an offer already bought only gets a message, so diamonds cannot be
            // spent twice on the same entry.
            if (IsReceived)
            {
                MessageHelper.ShowShortMessage("已经购买过了！");
            }
            else if (RewardHelper.IsCostAvailable(UsedItemType.Diamond, Price, "七日购买福利", IxviVexDataLog.ConsumeChangeType.HappySevenPurchase))
            {
                // IsCostAvailable decides whether the diamond price is taken; the flag is set only
                // on that branch, before rewards, then the seven-day state is saved and
                // "PurchaseSevenDaily" is broadcast on "Data".
                isReceived = true;
                RewardHelper.GetReward(RewardList, RewardSourceType.Activity);
                RewardHelper.RewardFigureOut("七日购买福利", RewardList, IxviVexDataLog.ChangeType.SevenDayPurchase);
                RewardHelper.ShowCommonRewardPopup(RewardList);

                Singleton<PurchaseActivityManager>.Instance.SaveSevenDayData();
                Singleton<MessageManager>.Instance.CastEvent("Data", "PurchaseSevenDaily");
            }
        }

        public override bool IsCompleted
        {
            get
            {
                // Any need type other than the three handled here counts as not completed, so such
                // entries are never shown as reached.
                switch (TheNeededType)
                {
                    case ActivityNeededType.MonthCard:
                        return Singleton<MonthCardManager>.Instance.IsMonthCardUser;
                    case ActivityNeededType.UltraCard:
                        return Singleton<MonthCardManager>.Instance.IsUltraCardUser;
                    case ActivityNeededType.Privilege:
                        return Singleton<PrivilegeManager>.Instance.UserPrivilege >= NeedNum;
                }
                return false;
            }
        }

        /// <summary>
        /// Persisted pair of ID and received flag; RefreshSaveData applies it back to the entry
        /// with that ID.
        /// </summary>
        public SevenDayActivitySaveData GetSaveData()
        {
            return new SevenDayActivitySaveData() { ID = ID, IsReceived = IsReceived, };
        }

        public void RefreshSaveData(SevenDayActivitySaveData data)
        {
            isReceived = data.IsReceived;
        }
    }

    #region Data 7日消费数据

    /// <summary>
    /// 7日活动 数据
    /// </summary>
    [Serializable]
    public class SevenDayActivity
    {
        public int ID;
        public string ActivityName;
        public int Price;
        public string RewardType;
        public int RewardID;
        public int RewardNum;
        public string NeedType;//7日消费活动特有(原配置表中是小写的diamond)      
        public int NeededNum; //特权等级
    }

    /// <summary>
    /// 7日消费 存储数据
    /// </summary>
    public class SevenDayActivitySaveData
    {
        public int ID;
        public bool IsReceived;
    }

    #endregion

    #region 累计充值 界面

    public class SumUpDiamondInfo : ActivityInfo
    {
        public SumUpDiamondInfo() : base() { }

        /// <summary>
        /// True only when every sum-up entry is received; an empty list also gives true because the
        /// loop never returns false.
        /// </summary>
        public override bool IsEnd
        {
            get
            {
                foreach (var data in Singleton<PurchaseActivityManager>.Instance.SumUpAcitvityList)
                {
                    if (!data.Value.IsReceived)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public override int ActivityVersion
        {
            // The version is stored on TimeLimitedGiftManager rather than here, so setting it on
            // this object changes that manager's value.
            get { return Singleton<TimeLimitedGiftManager>.Instance.SumupDiamondVersion; }
            set { Singleton<TimeLimitedGiftManager>.Instance.SumupDiamondVersion = value; }
        }
    }

    #endregion

    #region 购买转盘

    public class DiamondPlateInfo : ActivityInfo
    {
        public DiamondPlateInfo() : base() { }

        /// <summary>
        /// Same pattern as SumUpDiamondInfo: the version lives in TimeLimitedGiftManager.
        /// </summary>
        public override int ActivityVersion
        {
            get { return Singleton<TimeLimitedGiftManager>.Instance.DiamondPlateVersion; }
            set { Singleton<TimeLimitedGiftManager>.Instance.DiamondPlateVersion = value; }
        }
    }

    #endregion

    /// <summary>
    /// 特权管理器
    /// 注册消息类型"Data"
    /// </summary>
    [Hotfix(HotfixFlag.Stateless)]
    [LuaCallCSharp(GenFlag.No)]
    public class PrivilegeManager : Singleton<PrivilegeManager>
    {
        /// <summary>
        /// 特权数据字典
        /// </summary>
        public Dictionary<int, PrivilegeDataInfo> PrivilegeDic = new Dictionary<int, PrivilegeDataInfo>();
        /// <summary>
        /// 特权描述字典
        /// </summary>
        public Dictionary<int, List<string>> PrivilegeDescribeDic = new Dictionary<int, List<string>>();
        /// <summary>
        /// VIP 礼包字典
        /// </summary>
        public Dictionary<int, PrivilegeRewardInfo> PrivilegeRewardDic = new Dictionary<int, PrivilegeRewardInfo>();

        /// <summary>
        /// 用户当前VIP数值
        /// </summary>
        public ObscuredInt CurrentVipValue { get; private set; }
        /// <summary>
        /// 用户当前充值总值
        /// </summary>
        public ObscuredInt currentMoney;
        /// <summary>
        /// 用户VIP数据（在ServerData里有用到）
        /// </summary>
        public ObscuredInt UserPrivilege;

        /// <summary>
        /// 用户当前充值总值
        /// </summary>
        public ObscuredInt CurrentMoney
        {
            get { return currentMoney; }
        }

        /// <summary>
        /// 注册Data消息监听
        /// 这样，只要是广播了"Data"的消息，就会来到这里
        /// 并根据广播的key的不同，来进行不同的处理
        /// </summary>
        /// <param name="type">类型</param>
        public void Register(string type)
        {
            // Subscribes EventHandler to the given channel; InitEventListener calls this with
            // "Data", and calling it again would add a second subscription if AddListener allows
            // duplicates.
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        /// <summary>
        /// 事件处理函数
        /// </summary>
        /// <param name="key">信息码</param>
        /// <param name="hash">广播的数据</param>
        public void EventHandler(string key, Hashtable hash)
        {
            // Keys are matched exactly and case-sensitively, so the strings must equal what the
            // purchase code broadcasts; each match makes every gift entry re-check its reached
            // state against the current level.
            if (key == "PurchaseSuccesss"
                || key == "purchaseDiamond"
                || key == "purchaseMonthCard"
                || key == "purchaseUltraCard" )
            {
                //充值成功后即刷新数值
                foreach (var rewardInfo in PrivilegeRewardDic)
                {
                    rewardInfo.Value.RefreshData(UserPrivilege);
                }
            }

        }


        /// <summary>
        /// 当前VIP等级
        /// </summary>
        public PrivilegeDataInfo Privilege
        {
            // Looks up the row for the current level; throws KeyNotFoundException if the level has
            // no row in PrivilegeDataList, including level 0 when the card feature forces it to 0.
            get { return PrivilegeDic[UserPrivilege]; }
        }


        /// <summary>
        /// 初始化特权信息【通过Local Data】
        /// </summary>
        [SingletonData("Init", "IxdeZo.Data.ItemManager.InitLocalData",
            "IxdeZo.Data.EquipManager.InitLocalData",
            "IxdeZo.Data.GeniusManager.InitLocalData",
            "IxdeZo.Data.JewelManager.InitLocalData",
            "IxdeZo.Data.PetManager.InitLocalData",
            "IxdeZo.Data.FashionManager.InitLocalData")]
        public override void InitLocalData()
        {
            // Clearing first lets the method run again without duplicate-key errors from Add.
            PrivilegeDic.Clear();
            foreach (var data in MonoSingleton<LocalData>.Instance.PrivilegeDataList)
            {
                PrivilegeDic.Add(data.ID, new PrivilegeDataInfo(data));
            }

            PrivilegeDescribeDic.Clear();
            List<string> VIP0List = new List<string>();
            List<string> VIP1List = new List<string>();
            List<string> VIP2List = new List<string>();
            List<string> VIP3List = new List<string>();
            List<string> VIP4List = new List<string>();
            List<string> VIP5List = new List<string>();
            List<string> VIP6List = new List<string>();
            List<string> VIP7List = new List<string>();
            List<string> VIP8List = new List<string>();
            List<string> VIP9List = new List<string>();
            List<string> VIP10List = new List<string>();
            List<string> VIP11List = new List<string>();
            List<string> VIP12List = new List<string>();
            List<string> VIP13List = new List<string>();
            List<string> VIP14List = new List<string>();
            List<string> VIP15List = new List<string>();

            // Transposes the label table: example rows {VIP0:"A", VIP1:""} and {VIP0:"", VIP1:"B"}
            // give level 0 ["A"] and level 1 ["B"], with null or empty cells skipped.
            foreach (var data in MonoSingleton<LocalData>.Instance.VIPLabels)
            {
                if (!string.IsNullOrEmpty(data.VIP0Label))
                {
                    VIP0List.Add(data.VIP0Label);
                }
                if (!string.IsNullOrEmpty(data.VIP1Label))
                {
                    VIP1List.Add(data.VIP1Label);
                }
                if (!string.IsNullOrEmpty(data.VIP2Label))
                {
                    VIP2List.Add(data.VIP2Label);
                }
                if (!string.IsNullOrEmpty(data.VIP3Label))
                {
                    VIP3List.Add(data.VIP3Label);
                }
                if (!string.IsNullOrEmpty(data.VIP4Label))
                {
                    VIP4List.Add(data.VIP4Label);
                }
                if (!string.IsNullOrEmpty(data.VIP5Label))
                {
                    VIP5List.Add(data.VIP5Label);
                }
                if (!string.IsNullOrEmpty(data.VIP6Label))
                {
                    VIP6List.Add(data.VIP6Label);
                }
                if (!string.IsNullOrEmpty(data.VIP7Label))
                {
                    VIP7List.Add(data.VIP7Label);
                }
                if (!string.IsNullOrEmpty(data.VIP8Label))
                {
                    VIP8List.Add(data.VIP8Label);
                }
                if (!string.IsNullOrEmpty(data.VIP9Label))
                {
                    VIP9List.Add(data.VIP9Label);
                }
                if (!string.IsNullOrEmpty(data.VIP10Label))
                {
                    VIP10List.Add(data.VIP10Label);
                }
                if (!string.IsNullOrEmpty(data.VIP11Label))
                {
                    VIP11List.Add(data.VIP11Label);
                }
                if (!string.IsNullOrEmpty(data.VIP12Label))
                {
                    VIP12List.Add(data.VIP12Label);
                }
                if (!string.IsNullOrEmpty(data.VIP13Label))
                {
                    VIP13List.Add(data.VIP13Label);
                }
                if (!string.IsNullOrEmpty(data.VIP14Label))
                {
                    VIP14List.Add(data.VIP14Label);
                }
                if (!string.IsNullOrEmpty(data.VIP15Label))
                {
                    VIP15List.Add(data.VIP15Label);
                }
            }
            // All 16 levels get a key even when their list is empty, so readers can index levels 0
            // to 15 without a ContainsKey check.
            PrivilegeDescribeDic.Add(0, VIP0List);
            PrivilegeDescribeDic.Add(1, VIP1List);
            PrivilegeDescribeDic.Add(2, VIP2List);
            PrivilegeDescribeDic.Add(3, VIP3List);
            PrivilegeDescribeDic.Add(4, VIP4List);
            PrivilegeDescribeDic.Add(5, VIP5List);
            PrivilegeDescribeDic.Add(6, VIP6List);
            PrivilegeDescribeDic.Add(7, VIP7List);
            PrivilegeDescribeDic.Add(8, VIP8List);
            PrivilegeDescribeDic.Add(9, VIP9List);
            PrivilegeDescribeDic.Add(10, VIP10List);
            PrivilegeDescribeDic.Add(11, VIP11List);
            PrivilegeDescribeDic.Add(12, VIP12List);
            PrivilegeDescribeDic.Add(13, VIP13List);
            PrivilegeDescribeDic.Add(14, VIP14List);
            PrivilegeDescribeDic.Add(15, VIP15List);

            PrivilegeRewardDic.Clear();
            // Groups gift rows by VIPID: the first row for a level creates the task with a
            // one-item list, and later rows append to that task's list.
            foreach (var data in MonoSingleton<LocalData>.Instance.VIPRewardList)
            {
                if (PrivilegeRewardDic.ContainsKey(data.VIPID))
                {
                    CommonRewardType theType = (CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType);
                    PrivilegeRewardDic[data.VIPID].RewardList.Add(RewardHelper.GetCommonReward(theType, data.RewardID, data.RewardNum));
                }
                else
                {
                    CommonRewardType theType = (CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType);
                    PrivilegeRewardInfo reward = new PrivilegeRewardInfo(new List<CommonRewardData>() { RewardHelper.GetCommonReward(theType, data.RewardID, data.RewardNum) }, data.VIPID, data.VIPID);
                    PrivilegeRewardDic.Add(data.VIPID, reward);
                }
            }
        }

    
        /// <summary>
        /// 注册服务器回调和消息监听
        /// </summary>
        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            // Hooks three sources: server messages (only "buy" is handled), login or refresh data,
            // and the "Data" broadcast channel.
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;
            Singleton<AccountManager>.Instance.ServerDataEvent += HandleLoginOrRefresh;
            Register("Data");
        }

        /// <summary>
        /// 新建奖励文件
        /// </summary>
        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            // Rebuilds the gift tasks from config exactly as InitLocalData does, dropping the old
            // objects and any received state they held.
            PrivilegeRewardDic.Clear();
            foreach (var data in MonoSingleton<LocalData>.Instance.VIPRewardList)
            {
                if (PrivilegeRewardDic.ContainsKey(data.VIPID))
                {
                    CommonRewardType theType = (CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType);
                    PrivilegeRewardDic[data.VIPID].RewardList.Add(RewardHelper.GetCommonReward(theType,
                        data.RewardID, data.RewardNum));
                }
                else
                {
                    CommonRewardType theType = (CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType);
                    PrivilegeRewardInfo reward = new PrivilegeRewardInfo(new List<CommonRewardData>()
                        {RewardHelper.GetCommonReward(theType, data.RewardID, data.RewardNum)}, data.VIPID, data.VIPID);
                    PrivilegeRewardDic.Add(data.VIPID, reward);
                }
            }
        }

        /// <summary>
        /// 领取VIP奖励
        /// </summary>
        /// <param name="vip"> 领取vip</param>
        public void ReceiveReward(int vip)
        {
            // Throws KeyNotFoundException when no gift row exists for vip; Save runs even when
            // FinishTask only showed the level-too-low message.
            PrivilegeRewardDic[vip].FinishTask();
            Save();
        }

        public void OnServerMessage(string eName, JsonData data)
        {
            if (eName == "buy")        
            {
                // Other event names are ignored, so only purchase replies update the level and
                // top-up total here.
                HandlerVipData(data);
            }     

        }
    
        public void HandlerVipData(JsonData data)
        {
            // Without a "privilegeInfo" object the stored level and money are left as they were;
            // int.Parse throws FormatException if either value is not an integer string.
            if (((IDictionary)data).Contains("privilegeInfo"))
            {
                JsonData privilegeData = data["privilegeInfo"];
                UserPrivilege = int.Parse(privilegeData["UserPrivilege"].ToString());
                currentMoney = int.Parse(privilegeData["UserMoney"].ToString());
            }
        }


        /// <summary>
        /// 处理登陆刷新数据，从服务器加入数据中 读取并解析
        /// </summary>
        /// <param name="data"></param>
        public void HandleLoginOrRefresh(JsonData data)
        {
            // This first pass uses the level held before this message; the pass inside the if
            // repeats it with the level just read from the server.
            foreach (var rewardInfo in PrivilegeRewardDic)
            {
                rewardInfo.Value.RefreshData(UserPrivilege);
            }
            if (((IDictionary)data).Contains("privilegeInfo"))
            {
                JsonData privilegeData = data["privilegeInfo"];
                UserPrivilege = int.Parse(privilegeData["UserPrivilege"].ToString());
                currentMoney = int.Parse(privilegeData["UserMoney"].ToString());

                //从服务器拿回VIP数据之后，对奖励进行刷新
                foreach (var rewardInfo in PrivilegeRewardDic)
                {
                    rewardInfo.Value.RefreshData(UserPrivilege);
                }
            }

            // Runs after both refresh passes, so the zero reaches later readers of UserPrivilege
            // such as Privilege and the seven-day VIP gate.
            if (!Singleton<MonthCardManager>.Instance.IsCardOpen)
            {
                UserPrivilege = 0;//卡功能未开放时，特权等级一律视为0
            }
        }

        /// <summary>
        /// 将vip礼包数据存入 本地存储器
        /// </summary>
        public void Save()
        {
            // Collects one save entry per gift level, in dictionary order, and writes the same
            // list both to local hero data and to the server.
            List<PrivilegeRewardSaveData> saveDataList = new List<PrivilegeRewardSaveData>();
            foreach (var item in PrivilegeRewardDic)
            {
                saveDataList.Add(item.Value.GetSaveData());
            }

            LocalSaveDataManager.Instance.SaveHeroData("_PrivilegeData", saveDataList);
            Singleton<ServerDataManager>.Instance.SavePrivilegeData(saveDataList);

        }

        /// <summary>
        /// 从本地 用户存储器 中加载VIP礼包数据
        /// </summary>
        [SingletonData("LoadData")]
        public  void Load()
        {
            // Needs PrivilegeRewardDic built first; a saved VIPID missing from the current gift
            // table throws KeyNotFoundException, and a null list leaves all entries as built.
            List<PrivilegeRewardSaveData> saveDataList = LocalSaveDataManager.Instance.LoadHeroDataList<PrivilegeRewardSaveData>("_PrivilegeData");
            if (saveDataList != null)
            {
                foreach (var saveData in saveDataList)
                {
                    PrivilegeRewardDic[saveData.VIPID].RefreshRewardData(saveData);
                }
            }
        }

        /// <summary>
        /// 加载服务器数据
        /// </summary>
        public void LoadFromServer(JsonData data)
        {
            //解析VIP礼包奖励数据
            JsonData privilegeRewardData = data["privilegeRewardData"];
            // The list arrives as a JSON string nested under privilegeRewardData and is parsed
            // into the same save type Save writes.
            List<PrivilegeRewardSaveData> privilegeRewardList = JsonHelper.JsonToClasses<PrivilegeRewardSaveData>(privilegeRewardData["PrivilegeRewardData"].ToString());
            //刷新数据
            foreach (PrivilegeRewardSaveData data2 in privilegeRewardList)
            {
                // Like Load, every VIPID in the server list must already have a gift entry, or the
                // indexer throws.
                PrivilegeRewardDic[data2.VIPID].RefreshRewardData(data2);
            }
        }

    }

}
