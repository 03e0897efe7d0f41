/*
 * Runs the world store: each configured GuildStoreData row becomes a WorldStoreItemInfo keyed by
 * ID, bought with courage essence and tracked by a per-item purchase count. The counts go back to
 * zero on the account reset event when it carries needRefreshCommonData true, on the server's
 * daily refresh, or on a paid refresh. Save writes only ID and count pairs locally and to the
 * server, and Load applies them onto items already created by InitLocalData, so InitLocalData has
 * to run first.
 */
using IxdeZo.Data;
using JsonFx.Json;
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using XLua;

namespace IxdeZo.Data
{
[Hotfix]
[LuaCallCSharp]
public class WorldStoreManager : Singleton<WorldStoreManager>
{
    public Dictionary<int, WorldStoreItemInfo> AllWorldStoreInfo;

    /// <summary>
    /// Diamond cost of the next refresh, looked up from today's refresh count in DailyDataManager.
    /// </summary>
    public int WorldRefreshPrice
    {
        get
        {
			return Singleton<CommonData>.Instance.GetTimesDiamondPrice(PurchaseTimesType.WorldStore, Singleton<DailyDataManager>.Instance.WorldStoreRefreshTime);
        }
    }

    public WorldStoreManager()
    {
        AllWorldStoreInfo = new Dictionary<int, WorldStoreItemInfo>();
        InitEventListener();
    }

    /// <summary>
    /// Sold-out items return before any cost check; otherwise Save runs whether or not the cost was
    /// available.
    /// </summary>
    public void PurchaseItem(WorldStoreItemInfo item)
    {
        if (item.IsSoldOut)
            return;
        if (RewardHelper.IsCostAvailable(UsedItemType.CourageEssence, item.Price, "世界商店购买", IxviVexDataLog.ConsumeChangeType.GuildStorePurchase))
        {
            item.SoldThisItem();
            Singleton<MessageManager>.Instance.CastEvent("Data", null, item, "SoldWorldStoreItem");
        }
        Save();
    }

    [SingletonData("Init", new string[] {"IxdeZo.Data.ItemManager.InitLocalData",
                                         "IxdeZo.Data.EquipManager.InitLocalData",
                                         "IxdeZo.Data.GeniusManager.InitLocalData",
                                         "IxdeZo.Data.JewelManager.InitLocalData",
                                         "IxdeZo.Data.PetManager.InitLocalData" })]
    public override void InitLocalData()
    {
        AllWorldStoreInfo.Clear();
        // A duplicate ID in WorldStoreDataList makes Add throw.
        MonoSingleton<LocalData>.Instance.WorldStoreDataList.ForEach(delegate(GuildStoreData t)
        {
            AllWorldStoreInfo.Add(t.ID, new WorldStoreItemInfo(t));
        });
    }

    [SingletonData("InitEventListener", new string[] { })]
    public override void InitEventListener()
    {
        Singleton<AccountManager>.Instance.ResetEvent += HandlerRefreshStore;
        MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += HandleOnServerMessageEvent;
        MonoSingleton<ServerManager>.Instance.DailyCommonRefreshServer += ResetWorldStore;
    }

    void HandleOnServerMessageEvent(string eventName, JsonData data)
    {
    }

    public void HandlerRefreshStore(JsonData json)
    {
        // JsonData is cast to IDictionary to test for the key; a missing key or a false value
        // leaves the store untouched.
        if (!((IDictionary)json).Contains("needRefreshCommonData"))
            return;
        bool refresh = (bool)json["needRefreshCommonData"];
        if (!refresh)
            return;
        ResetWorldStore();
    }

    /// <summary>
    /// Zeroes every item's count and saves, but raises no UI event, unlike RefreshStore.
    /// </summary>
    private void ResetWorldStore()
    {
        foreach (var item in AllWorldStoreInfo)
        {
            item.Value.PurchaseTimes = 0;
        }
        Save();
    }

    public void RefreshStore()
    {
        // ResetWorldStore runs only when DailyDataManager reports a refresh is available.
        if (Singleton<DailyDataManager>.Instance.IsRefreshTimeAvailable(PurchaseTimesType.WorldStore))
        {
            ResetWorldStore();
            Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshWorldStore");
            MessageHelper.ShowShortMessage("刷新成功！");
        }
    }

    public void Save()
    {
        List<GuildStoreSaveData> list = new List<GuildStoreSaveData>();
        foreach (KeyValuePair<int, WorldStoreItemInfo> keyValuePair in AllWorldStoreInfo)
        {
            list.Add(keyValuePair.Value.GetSaveData());
        }
        LocalSaveDataManager.Instance.SaveHeroData("WorldStoreData", list);
        Singleton<ServerDataManager>.Instance.SaveWorldStoreData(list);
    }

    [SingletonData("LoadData", new string[] { })]
    public void Load()
    {
        // Saved IDs that are no longer in the dictionary are skipped.
        List<GuildStoreSaveData> list = LocalSaveDataManager.Instance.LoadHeroDataList<GuildStoreSaveData>("WorldStoreData");
        if (list != null)
        {
            foreach (GuildStoreSaveData t in list)
            {
                if (AllWorldStoreInfo.ContainsKey(t.ID))
                {
                    AllWorldStoreInfo[t.ID].RefreshData(t);
                }
            }
        }
    }

    public void LoadFromServer(JsonData data)
    {
        // Returns quietly when either key is missing or null; otherwise each known ID gets its
        // saved count and unknown IDs are skipped.
        if (!data.ContainsKey("worldStoreData"))
            return;

        JsonData jsonData = data["worldStoreData"];
        if (jsonData == null || !jsonData.ContainsKey("WorldStoreData") || jsonData["WorldStoreData"] == null)
            return;

        var list = JsonHelper.JsonToClasses<GuildStoreSaveData>(jsonData["WorldStoreData"].ToString());
        foreach (GuildStoreSaveData t in list)
        {
            if (AllWorldStoreInfo.ContainsKey(t.ID))
            {
                AllWorldStoreInfo[t.ID].RefreshData(t);
            }
        }
    }
}
}
