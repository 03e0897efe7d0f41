/*
 * Runs the genius draw store for the current hero. Silver and gold single and ten-pull draws fill
 * CurrentRewardList, grant each entry through RewardHelper, and for gold draws report the result
 * to the server. Gold single draws give a guaranteed Genius on every eleventh draw. The first two
 * gold ten-pulls use a fixed pick by damage type, and later ten-pulls pass a growing luck weight
 * to GeniusManager until a super genius appears. SaveGeniusStoreSaveData writes the gold counts,
 * the luck weight and both flags locally and to the server, and the two load methods read them
 * back.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using FensaVel;

namespace IxdeZo.Data
{
    /// <summary>
    /// 刻符商店管理器
    /// </summary>
    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public class GeniusStoreManager : Singleton<GeniusStoreManager>
    {
        /// <summary>
        /// Callback and button stored by ShakeHand. They are held until a successful shakeHand
        /// reply invokes the callback with the button, and both are then cleared.
        /// </summary>
        private DrawingHandler Drawing;
        private GameObject the_btn;

        /// <summary>
        /// Kept only in memory: the save record does not include it, and InitNewHeroData does not
        /// reset it.
        /// </summary>
        private int silverOnceDrawTimes;              //银抽次数

        private ObscuredInt goldOnceTimes;               //金币单抽次数
        private ObscuredInt goldTenceTimes;              //金币十连次数
        /// <summary>
        /// Luck weight for later gold ten-pulls, passed to GetRandomGenius. It grows by
        /// UniData.GoldTenceLuckWeightDelta after each ten-pull without a super genius and returns
        /// to 0 after one that has it.
        /// </summary>
        private int goldTenceLuckWeight;                //大奖权重

        public ObscuredBool IsTodayFree;              //是否是单抽每日免费
        public ObscuredBool IsTenFreeGet;             //是否领取了10连抽奖励

        public string DrawKey { get; set; }

        public List<CommonRewardData> CurrentRewardList = new List<CommonRewardData>();

        /// <summary>
        /// Stores the pair, then asks the server to confirm with the hero UUID. The callback runs
        /// only from HandleOnServerMessageEvent when the reply arrives, and a second call before
        /// then replaces the first pair.
        /// </summary>
        public void ShakeHand(DrawingHandler drawing, GameObject btn)
        {
            Drawing = drawing;
            the_btn = btn;
            JsonData dat = new JsonData();
            dat["heroUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("shakeHand", dat, "shakeHand");
        }

        #region 具体数据

        /// <summary>
        /// 银抽价格
        /// </summary>
        public ObscuredInt SilverOncePrice => Singleton<CommonData>.Instance.SilverOncePrice;

        /// <summary>
        /// 银抽十连价格
        /// </summary>
        public ObscuredInt SilverTencePrice => Singleton<CommonData>.Instance.SilverTencePrice;

        /// <summary>
        /// 金币单抽价格
        /// </summary>
        public ObscuredInt GoldOncePrice => Singleton<CommonData>.Instance.GoldOncePrice;

        /// <summary>
        /// 金币十连抽价格
        /// </summary>
        public ObscuredInt GoldTencePrice
        {
            // During the genius activity the base price is multiplied by GeniusDiscountEx while
            // DiscountCount is below LimitCount, and by GeniusDiscount afterwards. The int cast
            // truncates, so a base of 999 with a factor of 0.8 gives 799.
            get
            {
                //在刻符装备打折的活动期间
                if (Singleton<EDActivityManager>.Instance.IsInGeniusActivity)
                {
                    //未达到限购次数
                    if (Singleton<EDActivityManager>.Instance.LimitCount > User.Me.CurHero.DiscountCount)
                        return (ObscuredInt) (int) (Singleton<CommonData>.Instance.GoldTencePrice *
                                              Singleton<EDActivityManager>.Instance.GeniusDiscountEx);
                    else
                        return (ObscuredInt) (int) (Singleton<CommonData>.Instance.GoldTencePrice *
                                              Singleton<EDActivityManager>.Instance.GeniusDiscount);
                }
                return Singleton<CommonData>.Instance.GoldTencePrice;
            }
        }

        /// <summary>
        /// 银抽单抽次数
        /// </summary>
        public int SilverOnceDrawTimes
        {
            get { return silverOnceDrawTimes; }
            set { silverOnceDrawTimes = value; }
        }

        /// <summary>
        /// 金币单抽剩余次数
        /// </summary>
        public int GoldLeftTimes => 10 - GoldOnceTimes % 11;

        /// <summary>
        /// 金币单抽次数
        /// </summary>
        public ObscuredInt GoldOnceTimes
        {
            get { return goldOnceTimes; }
            // Casts a Data event with value - 1 as the old count and the new count, then saves.
            // The - 1 matches the ++ used by GoldOnce.
            set
            {
                goldOnceTimes = value;
                Singleton<MessageManager>.Instance.CastEvent("Data", goldOnceTimes - 1, goldOnceTimes,
                    "GoldOnce");
                SaveGeniusStoreSaveData();
            }
        }

        /// <summary>
        /// 金币十连抽次数
        /// </summary>
        public ObscuredInt GoldTenceTimes
        {
            get { return goldTenceTimes; }
            set
            {
                // Works like GoldOnceTimes, so GoldTenceTimes++ also saves whatever luck weight
                // was set just before it.
                goldTenceTimes = value;
                Singleton<MessageManager>.Instance.CastEvent("Data", goldTenceTimes - 1, goldTenceTimes,
                    "GoldTence");
                SaveGeniusStoreSaveData();
            }
        }
        #endregion

        #region 抽取功能
        /// <summary>
        /// 银抽一次
        /// </summary>
        public void SilverOnce()
        {
            // The list is cleared so that it holds only this draw. The count goes up and the store
            // is saved after the rewards are granted.
            Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Clear();
            Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Add(RewardHelper.GetARandomReward(RandomType.SilverOnce));
            foreach (var reward in Singleton<GeniusStoreManager>.Instance.CurrentRewardList)
            {
                RewardHelper.GetReward(reward, RewardSourceType.Store);
            }
            SilverOnceDrawTimes++;
            Singleton<MessageManager>.Instance.CastEvent("Data", "SilverOnce");
            SaveGeniusStoreSaveData();
        }

        /// <summary>
        /// 银抽十连
        /// </summary>
        public void SilverTence()
        {
            Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Clear();
            // Nine random silver rewards plus one inserted GeniusFrag make ten. Unlike SilverOnce,
            // this path does not change SilverOnceDrawTimes.
            for (var i = 0; i < 9; i++)
            {
                Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Add(RewardHelper.GetARandomReward(RandomType.SilverOnce));
            }
            // Random.Range with int bounds excludes the maximum, so the inserted entry lands at
            // index 0 to 8 and never in the last slot, 9.
            var ranIndex = UnityEngine.Random.Range(0, 9);

            //插入一个随机刻符
            Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Insert(ranIndex, new CommonRewardData(CommonRewardType.GeniusFrag, Singleton<GeniusManager>.Instance.GetRandomGenius(), 1));

            foreach (var reward in Singleton<GeniusStoreManager>.Instance.CurrentRewardList)
            {
                RewardHelper.GetReward(reward, RewardSourceType.Store);
            }
            Singleton<MessageManager>.Instance.CastEvent("Data", "SilverTence");
            SaveGeniusStoreSaveData();
        }

        /// <summary>
        /// 金币单抽一次
        /// </summary>
        public void GoldOnce()
        {
            // Any gold single draw clears the daily free flag, whether or not it was the free one.
            if (IsTodayFree)
            {
                IsTodayFree = false;
            }
            Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Clear();

            // GoldLeftTimes is 10 - GoldOnceTimes % 11 and is read before the count rises. Counts
            // 0 to 9 give 10 down to 1, and count 10 gives 0 and the Genius. Count 11 gives 10
            // again, so every eleventh draw gets the Genius.
            if (GoldLeftTimes == 0) //金币单抽的极品奖励
            {
                Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Add(new CommonRewardData(CommonRewardType.Genius, Singleton<GeniusManager>.Instance.GetRandomGenius(),1));
            }
            else
            {
                Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Add(RewardHelper.GetARandomReward(RandomType.GoldOnce));
            }

            foreach (var reward in Singleton<GeniusStoreManager>.Instance.CurrentRewardList)
            {
                RewardHelper.GetReward(reward, RewardSourceType.GeniusOnce);
            }

            RewardHelper.RewardFigureOut("符文十连抽", CurrentRewardList, IxviVexDataLog.ChangeType.GeniusOnce);

            //发送抽卡结果
            Singleton<ServerDataManager>.Instance.SendDrawingResult("GoldOnce", CurrentRewardList);

            // The ++ goes through the setter, which already saves, so the state is written twice
            // here.
            GoldOnceTimes++;
            SaveGeniusStoreSaveData();
        }

        /// <summary>
        /// 金币十连抽
        /// </summary>
        public void GoldTence()
        {
            Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Clear();

            // Counts 0 and 1 take LimitGoldTence, which also grants, logs and raises the count
            // itself. Only the server report below is shared by both paths.
            if (GoldTenceTimes < 2)
            {
                LimitGoldTence();
            }
            else
            {
                for (var i = 0; i < 9; i++)
                {
                    Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Add(RewardHelper.GetARandomReward(RandomType.GoldTence));
                }

                var ranIndex = UnityEngine.Random.Range(0, 9);

                // The hero type and the current luck weight steer which Genius fills the slot
                // inserted at index 0 to 8.
                var geniusInfo = Singleton<GeniusManager>.Instance.GetRandomGenius(User.Me.CurHero.HeroType, goldTenceLuckWeight);

                //插入一个职业极品刻符
                Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Insert(ranIndex, new CommonRewardData(CommonRewardType.Genius, geniusInfo, 1));

                // The weight is updated before GoldTenceTimes++, so the save done by the setter
                // stores the new weight.
                var result = CheckResult(CurrentRewardList);
                if (result) //达到大奖触发机制
                {
                    goldTenceLuckWeight = 0;
                }
                else
                {                    
                    goldTenceLuckWeight += (int)MonoSingleton<UniData>.Instance.GoldTenceLuckWeightDelta;
                }

                foreach (var reward in Singleton<GeniusStoreManager>.Instance.CurrentRewardList)
                {
                    RewardHelper.GetReward(reward, RewardSourceType.GeniusTence);
                }
                RewardHelper.RewardFigureOut("符文十连抽", CurrentRewardList, IxviVexDataLog.ChangeType.GeniusTence);
                GoldTenceTimes++;
            }
            //发送抽卡结果
            Singleton<ServerDataManager>.Instance.SendDrawingResult("GoldTence", CurrentRewardList);
        }

        /// <summary>
        /// 前两次的十连
        /// </summary>
        void LimitGoldTence()
        {
            // Built like a later ten-pull, but the Genius comes from the physical or magic first
            // pick by DamageType. The luck weight is neither read nor changed, and the log is
            // written before the rewards are granted.
            Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Clear();
            for (var i = 0; i < 9; i++)
            {
                Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Add(RewardHelper.GetARandomReward(RandomType.GoldTence));
            }

            var ranIndex = UnityEngine.Random.Range(0, 9);

            GeniusInfo geniusInfo = null;
            if (User.Me.CurHero.DamageType == DamageType.PhysicalDamage)
            {
                geniusInfo = Singleton<GeniusManager>.Instance.GetPhysicalFirstGenius();
            }
            else
            {
                geniusInfo = Singleton<GeniusManager>.Instance.GetMagicFirstGenius();
            }


            //插入一个职业极品刻符
            Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Insert(ranIndex, new CommonRewardData(CommonRewardType.Genius, geniusInfo, 1));

            RewardHelper.RewardFigureOut("符文十连抽", CurrentRewardList, IxviVexDataLog.ChangeType.GeniusTence);

            foreach (var reward in Singleton<GeniusStoreManager>.Instance.CurrentRewardList)
            {
                RewardHelper.GetReward(reward, RewardSourceType.GeniusTence);
            }
            GoldTenceTimes++;
        }

        /// <summary>
        /// Rolls a later ten-pull without granting, logging, counting or saving, and returns 1 on a
        /// super genius, else 0. It still replaces CurrentRewardList and moves goldTenceLuckWeight
        /// in memory, so it shifts the next real ten-pull.
        /// </summary>
        public int GoldTenceTest()
        {
            var result = 0;
            Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Clear();
            for (var i = 0; i < 9; i++)
            {
                Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Add(RewardHelper.GetARandomReward(RandomType.GoldTence));
            }

            var ranIndex = UnityEngine.Random.Range(0, 9);

            var geniusInfo = Singleton<GeniusManager>.Instance.GetRandomGenius(User.Me.CurHero.HeroType, goldTenceLuckWeight);

            //插入一个职业极品刻符
            Singleton<GeniusStoreManager>.Instance.CurrentRewardList.Insert(ranIndex, new CommonRewardData(CommonRewardType.Genius, geniusInfo, 1));

            var ret = CheckResult(CurrentRewardList);
            if (ret)
            {
                goldTenceLuckWeight = 0;
                result = 1;
            }
            else
            {
                goldTenceLuckWeight += (int)MonoSingleton<UniData>.Instance.GoldTenceLuckWeightDelta;
            }

            return result;
        }

        /// <summary>
        /// Returns true at the first entry of type Genius whose Id is in the hero's super list;
        /// fragments are ignored. Archer and Warrior use PhysicalSuperGeniusId, and every other
        /// hero type uses MagicSuperGeniusId. A list without Genius entries gives false.
        /// </summary>
        public bool CheckResult(List<CommonRewardData> theList)
        {
            var flag = false;
            // 过滤出选中的符文
            var geniusReward = theList.FindAll(t => t.RewardType == CommonRewardType.Genius);

            //符文的随机库
            var mWeightIndex = new List<int>();

            if (User.Me.CurHero.HeroType == HeroType.Archer || User.Me.CurHero.HeroType == HeroType.Warrior)
                mWeightIndex = Singleton<GeniusManager>.Instance.PhysicalSuperGeniusId;
            else
                mWeightIndex = Singleton<GeniusManager>.Instance.MagicSuperGeniusId;

            foreach (var reward in geniusReward)
            {
                if (mWeightIndex.Contains(reward.Genius.Id))
                {
                    flag = true;
                    break;
                }
            }

            return flag;
        }
        #endregion

        /// <summary>
        /// Handler for AccountManager.ResetEvent. Only a needRefreshCommonData key that is present
        /// and true leads to ResetGenius.
        /// </summary>
        public void RefreshDrawingGenius(JsonData json)
        {
            if (((IDictionary) json).Contains("needRefreshCommonData"))
            {
                var needRefreshData = (bool) json["needRefreshCommonData"];
                if (needRefreshData)
                    ResetGenius();
            }
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            //监听重置Heroic事件
            Singleton<AccountManager>.Instance.ResetEvent += RefreshDrawingGenius;

            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += HandleOnServerMessageEvent;

            //监听服务器每日0点重置时间
            MonoSingleton<ServerManager>.Instance.DailyCommonRefreshServer += ResetGenius;
        }

        void HandleOnServerMessageEvent(string eventName, JsonData data)
        {
            if (eventName == "shakeHand")
            {
                var isSuccess = (bool)data["isSuccess"];
                // Clearing after the call means one successful reply runs the callback once. A
                // failed reply leaves the pair stored.
                if (isSuccess && Drawing != null && the_btn != null)
                {
                    Drawing(the_btn);
                    Drawing = null;
                    the_btn = null;
                }
            }
        }

        #region 重置功能

        /// <summary>
        /// 每日重置
        /// </summary>
        public void ResetGenius()
        {
            // The free single draw is granted only once MaxStage is strictly above the Genius
            // module's unlock stage. At or below it, nothing changes.
            if (
                Singleton<GameStatisticsData>.Instance.MaxStage >
                Singleton<FensaVel.Guider.GuiderManager>.Instance.AllModuleUnlockData[FensaVel.Guider.ModuleEnum.Genius].UnlockStage)
            {
                IsTodayFree = true;
                SaveGeniusStoreSaveData();
            }
        }

        /// <summary>
        /// 英雄初始化数据
        /// </summary>
        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            // Writes the backing fields directly, so no Data events are cast and nothing is saved
            // here.
            IsTenFreeGet = false;
            IsTodayFree = false;
            goldOnceTimes = 0;
            goldTenceTimes = 0;
            goldTenceLuckWeight = 0;
        }
        /// <summary>
        /// Builds one snapshot and writes it to local hero data under _GeniusStoreData and to the
        /// server.
        /// </summary>
        public void SaveGeniusStoreSaveData()
        {
            var saveData = new GeniusStoreSaveData();

            saveData.goldOnceTimes = goldOnceTimes;
            saveData.IsTodayFree = IsTodayFree;
            saveData.IsTenFreeGet = IsTenFreeGet;
            saveData.GoldTenceTimes = GoldTenceTimes;
            saveData.GoldTenceLuckWeight = goldTenceLuckWeight;
            LocalSaveDataManager.Instance.SaveHeroData("_GeniusStoreData", saveData);
            Singleton<ServerDataManager>.Instance.SaveGeniusStoreData(saveData);
        }


        /// <summary>
        /// 加载本地数据
        /// </summary>
        [SingletonData("LoadData")]
        public void LoadGeniusStoreSaveData()
        {
            // Sets the backing fields rather than the setters, so loading casts no events and does
            // not save again.
            var data = LocalSaveDataManager.Instance.LoadHeroData<GeniusStoreSaveData>("_GeniusStoreData");
            goldOnceTimes = data.goldOnceTimes;
            IsTodayFree = data.IsTodayFree;
            IsTenFreeGet = data.IsTenFreeGet;
            goldTenceTimes = data.GoldTenceTimes;
            goldTenceLuckWeight = data.GoldTenceLuckWeight;
        }
        /// <summary>
        /// 加载服务器数据
        /// </summary>
        /// <param name="data"></param>
        public void LoadServerStoreData(JsonData data)
        {
            // The server nests the record as a JSON string under geniusStoreData.GeniusStoreData,
            // which is parsed into the same type used locally.
            var dat = data["geniusStoreData"];
            var geniStoreData = JsonHelper.Deserialize<GeniusStoreSaveData>(dat["GeniusStoreData"].ToString());
            IsTodayFree = geniStoreData.IsTodayFree;
            goldOnceTimes = geniStoreData.goldOnceTimes;
            IsTenFreeGet = geniStoreData.IsTenFreeGet;
            goldTenceTimes = geniStoreData.GoldTenceTimes;
            goldTenceLuckWeight = geniStoreData.GoldTenceLuckWeight;
        }
        #endregion


        #region LuaCallBack

        /// <summary>
        /// Marked CSharpCallLua so xLua can turn a Lua function into this delegate for ShakeHand.
        /// </summary>
        [XLua.CSharpCallLua]
        public delegate void DrawingHandler(GameObject btn);

        #endregion
    }
}
