/*
 * Keeps the current six-slot store and regenerates it on a manual refresh, on server signals and
 * for a new hero, then saves it to local hero data and to the server. Generation draws weighted
 * random goods from the local store table, gives them slot ids 1 to 6, picks up to three
 * discounted slots and only then prices every slot. Loading rebuilds slots from
 * NormalStoreItemSaveData, either from the local save, which replaces a freshly generated store,
 * or from server JSON. Refresh times follow a fixed daily schedule of 9:00, 12:00 and 18:00.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// 商店管理器
    /// </summary>

    [Hotfix]
    [LuaCallCSharp]
    public class StoreManager : Singleton<StoreManager>
    {
        /// <summary>
        /// Slots keyed by StoreItemInfo.ID; it is filled with Add, so two slots with the same ID
        /// throw.
        /// </summary>
        public Dictionary<int, StoreItemInfo> AllStoreItemInfo = new Dictionary<int, StoreItemInfo>();

        /// <summary>
        /// 准备刷新时间
        /// </summary>
        public DateTime NextRefreshTime
        {
            get
            {
                return GetNextRefreshTime(MonoSingleton<ServerManager>.Instance.CurrentServerTime);
            }
        }

        /// <summary>
        /// 距离下次开始刷新的时间，大于0，则为下次开始刷新。小于0，则是现在是刷新时间
        /// </summary>
        public TimeSpan refreshTimeSpan
        {
            get
            {
                // GetNextRefreshTime always returns a moment after its input, so this is the
                // remaining wait: at 10:15 it is 1 hour 45 minutes.
                return this.NextRefreshTime - MonoSingleton<ServerManager>.Instance.CurrentServerTime;                
            }
        }

        public int CurrentRefreshPrice
        {
            // Diamond cost looked up by today's count of store refreshes, so it grows with the
            // refreshes already made.
            get { return Singleton<CommonData>.Instance.GetTimesDiamondPrice(PurchaseTimesType.BlackStore, Singleton<DailyDataManager>.Instance.BlackStoreTimes_Num); }
        }

        public void RefreshStoreItemInfo()
        {
            // The count rises before the store is rebuilt, so the next refresh is priced for one
            // more use; then listeners are told, the slots are saved locally and sent to the
            // server, and a message is shown.
            Singleton<DailyDataManager>.Instance.BlackStoreTimes_Num++;
            GetNewStoreItem();
            MessageManager.Instance.CastEvent("Data", "RefreshStoreItem");
            SaveCommonStoreData();
            MessageHelper.ShowShortMessage("刷新成功！");
        }

        [SingletonDataAttribute("InitEventListener")]
        public override void InitEventListener()
        {
            // Both server push messages and server data updates can trigger AutoRefresh.
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;
            AccountManager.Instance.ServerDataEvent += RefreshonTime;
        }

        void OnServerMessage(string eventName, JsonData data)
        {
            if (eventName == "needRefreshStore")
            {
                AutoRefresh();
            }
        }

        public void RefreshonTime(JsonData json)
        {
            // The key is checked first so a payload without it is ignored, and a false value also
            // leaves the store as it is.
            if (((IDictionary)json).Contains("needRefreshStore"))
            {
                bool needRefreshStore = (bool)json["needRefreshStore"];

                if (needRefreshStore)
                {
                    AutoRefresh();
                }
            }
        }

        /// <summary>
        /// 生成新的商城物品
        /// </summary>
        public void GetNewStoreItem()
        {
            if (AllStoreItemInfo == null)
            {
                AllStoreItemInfo = new Dictionary<int, StoreItemInfo>();
            }

            // Regeneration always starts from an empty store, dropping sold-out flags and
            // discounts.
            AllStoreItemInfo.Clear();

            for (var i = 0; i < 6; i++)
            {
                //生成六个随机物品
                var item = GetRandomStoreItem();

                // IDs 1 to 6 match the fixed candidate list in GetDisCountID.
                item.ID = i + 1;
                AllStoreItemInfo.Add(item.ID, item);
            }
            // Discounts must be set before pricing because GetItemPrice multiplies in Discount; in
            // the other order the discount label would show but the price would stay full.
            var discounList = GetDisCountID();
            for (int i = 0; i < discounList.Count; i++)
            {
                AllStoreItemInfo[discounList[i]].GetDiscountID();
            }

            foreach (var sd in AllStoreItemInfo.Values)
            {
                sd.GetItemPrice();
            }
        }

        /// <summary>
        /// 根据随机库创建随机商店信息
        /// </summary>
        /// <returns></returns>
        public StoreItemInfo GetRandomStoreItem()
        {
            var randomObjectList = new List<RandomObject>();

            foreach (var sd in MonoSingleton<LocalData>.Instance.AllStoreRandomDataList)
            {
                // Rows with zero weight are left out of the draw entirely.
                if (sd.Weight != 0)
                {
                    var randomObject = new RandomObject();
                    randomObject.Id = sd.ID;
                    randomObject.Weight = sd.Weight;
                    randomObjectList.Add(randomObject);
                }
            }

            var firstId = RandomHelper.GetRandomList(randomObjectList, 1)[0].Id;

            // The drawn ID is used as a 1-based index into the same table, so row IDs must equal
            // their position plus one: ID 3 reads element 2.
            var randomData = MonoSingleton<LocalData>.Instance.AllStoreRandomDataList[firstId - 1];

            switch ((CommonRewardType)Enum.Parse(typeof(CommonRewardType), randomData.RewardType))
            {
                // Equipment is priced with the diamond price returned alongside the generated
                // equipment; items and genius fragments take their count from the row's Value and
                // get their price later.
                case CommonRewardType.Equip:
                    var usedType = (UsedItemType)Enum.Parse(typeof(UsedItemType), randomData.ThisUsedItemType);
                    var equip = Singleton<EquipManager>.Instance.CreateEquipToStore();
                    return new StoreItemInfo(CommonRewardType.Equip, equip.EquipToMake, usedType, equip.DiamondPrice);
                case CommonRewardType.Item:
                    return new StoreItemInfo(CommonRewardType.Item, EDRandomHelper.GetrandomItem(RandomType.Store), randomData.Value, (UsedItemType)Enum.Parse(typeof(UsedItemType), randomData.ThisUsedItemType));
                case CommonRewardType.GeniusFrag:
                    return new StoreItemInfo(CommonRewardType.GeniusFrag, EDRandomHelper.GetRandomGeniusFrag(RandomType.Store), randomData.Value, (UsedItemType)Enum.Parse(typeof(UsedItemType), randomData.ThisUsedItemType));
            }
            // A row whose reward type has no case yields an empty slot with default fields.
            return new StoreItemInfo();
        }

        /// <summary>
        /// 商店购买
        /// </summary>
        public void PurchaseItem(StoreItemInfo item)
        {
            // The sold event and the save happen even when SoldThisItem returned early for a
            // sold-out slot.
            item.SoldThisItem();
            MessageManager.Instance.CastEvent("Data", null, item, "SoldStoreItem");
            SaveCommonStoreData();
        }

        /// <summary>
        /// 新角色第一次创建数据初始化以及可能需要重新初始化的数据
        /// </summary>
        [SingletonDataAttribute("NewHeroData")]
        public override void InitNewHeroData()
        {
            GetNewStoreItem();
        }

        //存档数据
        public void SaveCommonStoreData(out List<NormalStoreItemSaveData> outSaveList)
        {
            // Saves only locally and hands the list back to the caller; the parameterless overload
            // also sends it to the server.
            List<NormalStoreItemSaveData> saveList = new List<NormalStoreItemSaveData>();

            foreach (var sData in this.AllStoreItemInfo.Values)
            {
                saveList.Add(sData.GetStoreItemData());
            }

            LocalSaveDataManager.Instance.SaveHeroData("_StoreList", saveList);
            outSaveList = saveList;
        }

        public void SaveCommonStoreData()
        {
            List<NormalStoreItemSaveData> saveList = new List<NormalStoreItemSaveData>();

            foreach (var sData in this.AllStoreItemInfo.Values)
            {
                saveList.Add(sData.GetStoreItemData());
            }

            LocalSaveDataManager.Instance.SaveHeroData("_StoreList", saveList);
            // The same list goes to local storage and to the server data manager.
            Singleton<ServerDataManager>.Instance.SaveCommonStoreData(saveList);
        }


        //读取存档数据
        [SingletonDataAttribute("LoadData")]
        public void LoadCommonSotreData()
        {
            // A fresh store is generated first so a hero without a local save still has goods; a
            // loaded list, even an empty one, then replaces it entirely.
            GetNewStoreItem();

            var loadList = LocalSaveDataManager.Instance.LoadHeroDataList<NormalStoreItemSaveData>("_StoreList");
            if (loadList != null)
            {
                AllStoreItemInfo.Clear();
                foreach (var sData in loadList)
                {
                    var info = new StoreItemInfo(sData);
                    AllStoreItemInfo.Add(info.ID, info);
                }
            }
        }

        public void LoadStoreServerData(JsonData data)
        {
            if (!((IDictionary)data).Contains("commonStoreData"))
            {
                return;
            }
            JsonData commonStoreData = data["commonStoreData"];
            // A missing "commonStoreData" object or a missing "StoreItemData" key leaves the
            // current store as it is.
            if (commonStoreData == null || !commonStoreData.IsObject || !((IDictionary)commonStoreData).Contains("StoreItemData"))
            {
                return;
            }
            // Replaces the whole store with the server's list, and each entry goes through the
            // save-data constructor, so an unknown type name throws there.
            var loadList = JsonHelper.JsonToClasses<NormalStoreItemSaveData>(commonStoreData["StoreItemData"].ToString());

            AllStoreItemInfo.Clear();
            foreach (var sData in loadList)
            {
                var info = new StoreItemInfo(sData);
                AllStoreItemInfo.Add(info.ID, info);
            }
        }

        /// <summary>
        ///生成打折List 
        /// </summary>
        /// <returns></returns>
        public List<int> GetDisCountID()
        {
            // Candidates are the six fixed slot IDs.
            var tList = new List<int>() { 1, 2, 3, 4, 5, 6 };

            List<int> idlist = new List<int>();
            var k = 0;
            // Each slot is drawn once in random order and discounted with a 30 in 100 chance,
            // since integer Range(0, 100) gives 0 to 99; the loop stops after three hits, so zero
            // to three slots get a discount.
            while (tList.Count > 0 && idlist.Count < 3)
            {
                var a = UnityEngine.Random.Range(0, tList.Count);
                var ra = UnityEngine.Random.Range(0, 100);
                var tidi = tList[a];
                if (ra < 30)
                {
                    idlist.Add(tidi);
                }
                tList.Remove(tidi);
            }

            return idlist;
        }

        public void AutoRefresh()
        {
            // Same as a manual refresh but without raising the refresh count or showing a message.
            GetNewStoreItem();
            MessageManager.Instance.CastEvent("Data", "RefreshStoreItem");
            SaveCommonStoreData();
        }
        public DateTime GetNextRefreshTime(DateTime time)
        {
            DateTime refreshTime = new DateTime();
            // Refresh points are 9:00, 12:00 and 18:00: 13:30 gives 18:00 the same day, 19:00
            // gives 9:00 the next day, and exactly 9:00 moves on to 12:00.
            if (time.Hour < 9)
            {
                refreshTime = new DateTime(time.Year, time.Month, time.Day, 9, 0, 0);
            }
            else if (time.Hour >= 9 && time.Hour < 12)
            {
                refreshTime = new DateTime(time.Year, time.Month, time.Day, 12, 0, 0);
            }
            else if (time.Hour >= 12 && time.Hour < 18)
            {
                refreshTime = new DateTime(time.Year, time.Month, time.Day, 18, 0, 0);
            }
            else
            {
                var newTime = time.AddDays(1);
                refreshTime = new DateTime(newTime.Year, newTime.Month, newTime.Day, 9, 0, 0);
            }
            return refreshTime;
        }
    }
}
