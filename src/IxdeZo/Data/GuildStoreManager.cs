/*
 * Keeps the guild store as a dictionary of GuildStoreItemInfo keyed by config ID, built from
 * LocalData by InitLocalData. Purchases skip sold-out entries, buy only when
 * RewardHelper.IsCostAvailable accepts the guild gold price, and save the purchase counts locally
 * and to the server. Account resets, the server's daily refresh and a manual refresh each zero
 * every count. Load and LoadFromServer copy saved counts onto entries whose IDs still exist, so
 * they must run after InitLocalData.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using XLua;

namespace IxdeZo.Data
{

    [Hotfix]
    [LuaCallCSharp]
    public class GuildStoreManager : Singleton<GuildStoreManager>
    {
        public Dictionary<int, GuildStoreItemInfo> AllGuildStoreInfo = new Dictionary<int, GuildStoreItemInfo>();

        public int GuildRefreshPrice
        {
            // Diamond price of the next manual refresh, chosen by CommonData from the guild store
            // refresh count kept by DailyDataManager.
            get { return Singleton<CommonData>.Instance.GetTimesDiamondPrice(PurchaseTimesType.GuildStore, Singleton<DailyDataManager>.Instance.GuildStoreRefreshTime); }
        }

        //购买物品
        public void PurchaseItem(GuildStoreItemInfo item)
        {
            //被抢光了
            if (item.IsSoldOut)
            {
                // A sold-out entry returns before the save.
                return;
            }

            if (RewardHelper.IsCostAvailable(UsedItemType.GuildGold, item.Price, "帮会商店购买", IxviVexDataLog.ConsumeChangeType.GuildStorePurchase))
            {
                item.SoldThisItem();
                MessageManager.Instance.CastEvent("Data", null, item, "SoldGuildStoreItem");
            }
            // Runs whether or not the cost check passed.
            Save();
        }

        //初始化本地数据
        [SingletonDataAttribute("Init", "IxdeZo.Data.ItemManager.InitLocalData", "IxdeZo.Data.EquipManager.InitLocalData", "IxdeZo.Data.GeniusManager.InitLocalData", "IxdeZo.Data.JewelManager.InitLocalData", "IxdeZo.Data.PetManager.InitLocalData")]
        public override void InitLocalData()
        {
            // Rebuilt from scratch on each call; Dictionary.Add throws if two config rows share an
            // ID. Each entry's constructor reads the genius, item, fashion and pet managers'
            // tables.
            AllGuildStoreInfo.Clear();
            MonoSingleton<LocalData>.Instance.GuildStoreDataList.ForEach(t =>
            {
                AllGuildStoreInfo.Add(t.ID, new GuildStoreItemInfo(t));
            });
        }

        //初始化特殊事件的监听
        [SingletonDataAttribute("InitEventListener")]
        public override void InitEventListener()
        {
            AccountManager.Instance.ResetEvent += HandlerRefreshStore;
            //监听服务器返回信息
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += HandleOnServerMessageEvent;
            MonoSingleton<ServerManager>.Instance.DailyCommonRefreshServer += ResetGuildStore;
        }

        private void HandleOnServerMessageEvent(string eventName, JsonData data)
        {
        }

        public void HandlerRefreshStore(JsonData json)
        {
            // Only a needRefreshCommonData flag that is present and true zeroes the store.
            if (((IDictionary)json).Contains("needRefreshCommonData"))
            {
                bool needRefreshStore = (bool)json["needRefreshCommonData"];
                if (needRefreshStore)
                {
                    ResetGuildStore();
                }
            }
        }

        //重置
        void ResetGuildStore()
        {
            // Resets counts only and keeps the entries. Of its callers, only RefreshStore casts an
            // event.
            foreach (var item in AllGuildStoreInfo)
            {
                item.Value.PurchaseTimes = 0;
            }
            Save();
        }

        //手动重置
        public void RefreshStore()
        {
            // The store is reset and listeners are notified only when DailyDataManager reports a
            // refresh as available.
            bool canRefresh = Singleton<DailyDataManager>.Instance.IsRefreshTimeAvailable(PurchaseTimesType.GuildStore);

            if (canRefresh)
            {
                //刷新
                ResetGuildStore();
                //发送刷新的通知
                Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshGuildStore");
                MessageHelper.ShowShortMessage("刷新成功！");
            }
        }

        //保存数据
        public void Save()
        {
            // One record per entry, including untouched ones at 0.
            List<GuildStoreSaveData> saveDataList = new List<GuildStoreSaveData>();
            foreach (KeyValuePair<int, GuildStoreItemInfo> item in AllGuildStoreInfo)
            {
                saveDataList.Add(item.Value.GetSaveData());
            }
            LocalSaveDataManager.Instance.SaveHeroData("GuildStoreData", saveDataList);
            Singleton<ServerDataManager>.Instance.SaveGuildStoreData(saveDataList);
        }

        //读取存档数据
        [SingletonDataAttribute("LoadData")]
        public void Load()
        {
            var loadList = LocalSaveDataManager.Instance.LoadHeroDataList<GuildStoreSaveData>("GuildStoreData");
            // A missing save list leaves all counts as they are, and saved IDs no longer in config
            // are skipped.
            if (loadList != null)
            {
                foreach (var l in loadList)
                {
                    if (AllGuildStoreInfo.ContainsKey(l.ID))
                    {
                        AllGuildStoreInfo[l.ID].RefreshData(l);
                    }
                }
            }
        }

        public void LoadFromServer(JsonData data) {
            // Each level is checked before use, so a payload without guildStoreData or with a null
            // GuildStoreData changes nothing.
            JsonData guildStoreData = ((IDictionary)data).Contains("guildStoreData") ? data["guildStoreData"] : null;
            if (guildStoreData != null && ((IDictionary)guildStoreData).Contains("GuildStoreData") && guildStoreData["GuildStoreData"] != null)
            {
                var loadList = JsonHelper.JsonToClasses<GuildStoreSaveData>(guildStoreData["GuildStoreData"].ToString());
                foreach (var l in loadList)
                {
                    if (AllGuildStoreInfo.ContainsKey(l.ID))
                    {
                        AllGuildStoreInfo[l.ID].RefreshData(l);
                    }
                }
            }
        }

    }
}
