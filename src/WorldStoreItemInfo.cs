/*
 * Turns one store configuration row into a sellable item and grants it on sale. The constructor
 * parses RewardType and resolves the reward object once; SoldThisItem wraps that object in a
 * CommonRewardData, grants it, raises PurchaseTimes and shows a popup. Only PurchaseTimes is saved
 * and restored; everything else comes from configuration.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Data;
using System;
using System.Collections.Generic;

public class WorldStoreItemInfo : StoreItemInfo
{
    public ObscuredInt PurchaseTimes;

    public WorldStoreItemInfo(GuildStoreData data)
    {
        ID = data.ID;
        Price = data.Price;
        ThisUsedItemType = UsedItemType.CourageEssence;
        RewardType = ((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType));
        Value = data.Value;
        MaxPurchaseTimes = data.MaxPurchaseTimes;
        // GeniusFrag indexes AllGeniusList by RewardID minus one, so RewardID 1 picks the first
        // entry, while Pet and PetFrag index AllPetList by RewardID directly; Equip resolves
        // nothing here.
        switch (RewardType)
        {
            case CommonRewardType.Equip:
                break;
            case CommonRewardType.GeniusFrag:
                Genius = Singleton<GeniusManager>.Instance.AllGeniusList[data.RewardID - 1];
                break;
            case CommonRewardType.Item:
                Item = Singleton<ItemManager>.Instance.AllItemDic[data.RewardID];
                break;
            case CommonRewardType.Fashion:
                Dress = Singleton<FashionManager>.Instance.GetFashionById(data.RewardID).GetCopy();
                break;
            case CommonRewardType.PetFrag:
            case CommonRewardType.Pet:
                Pet = Singleton<PetManager>.Instance.AllPetList[data.RewardID].GetCopy();
                break;
        }
    }

    public ObscuredInt MaxPurchaseTimes { get; private set; }

    public override ObscuredBool IsSoldOut
    {
        get
        {
            // With MaxPurchaseTimes 3 the item is sold out after three purchases; a maximum of 0
            // means sold out from the start.
            return PurchaseTimes >= MaxPurchaseTimes;
        }
    }

    public override void SoldThisItem()
    {
        List<CommonRewardData> list = new List<CommonRewardData>();
        // Value is the quantity for GeniusFrag, Item and PetFrag, while Pet always grants 1.
        switch (RewardType)
        {
            case CommonRewardType.Equip:
                TheItemReward = new CommonRewardData(CommonRewardType.Equip, Equip);
                break;
            case CommonRewardType.GeniusFrag:
                TheItemReward = new CommonRewardData(CommonRewardType.GeniusFrag, Genius, Value);
                break;
            case CommonRewardType.Item:
                TheItemReward = new CommonRewardData(CommonRewardType.Item, Item, Value);
                break;
            case CommonRewardType.Fashion:
                TheItemReward = new CommonRewardData(CommonRewardType.Fashion, Dress);
                break;
            case CommonRewardType.Pet:
                TheItemReward = new CommonRewardData(CommonRewardType.Pet, Pet, 1);
                break;
            case CommonRewardType.PetFrag:
                TheItemReward = new CommonRewardData(CommonRewardType.PetFrag, Pet, Value);
                break;
        }
        RewardHelper.GetReward(TheItemReward, RewardSourceType.Store);
        ++PurchaseTimes;
        list.Add(TheItemReward);
        // The common reward popup is skipped for equipment or fashion flagged IsNew.
        if (RewardType == CommonRewardType.Equip && Equip.IsNew || RewardType == CommonRewardType.Fashion && Dress.IsNew)
            return;
        RewardHelper.ShowCommonRewardPopup(list, 0.0f, 0.0f);
    }

    /// <summary>
    /// Only ID and purchase count are saved; price and reward come back from configuration.
    /// </summary>
    public GuildStoreSaveData GetSaveData()
    {
        return new GuildStoreSaveData()
        {
            ID = ID,
            CurrentPurchaseTimes = (int)PurchaseTimes
        };
    }

    public void RefreshData(GuildStoreSaveData data)
    {
        PurchaseTimes = data.CurrentPurchaseTimes;
    }
}
