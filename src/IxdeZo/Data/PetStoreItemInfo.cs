/*
 * Reads a pet-store config row (PetStoreData) and builds a store entry priced in PetCoin. The
 * constructor resolves the reward object from the matching manager by RewardID. When the item is
 * sold, SoldThisItem wraps that object in a CommonRewardData, grants it and records the purchase.
 * It shows the reward popup except for new equipment or fashion.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo;
using IxdeZo.Data;
using UnityEngine;


namespace IxdeZo.Data
{
    [Serializable]
    public class PetStoreData
    {
        public int ID;
        public string RewardType;
        public int RewardID;
        public int Value;
        public int Price;
    }
}

public class PetStoreItemInfo : StoreItemInfo
{
    public PetStoreItemInfo(PetStoreData data)
    {
        ID = data.ID;
        Price = data.Price;
        ThisUsedItemType = UsedItemType.PetCoin;
        RewardType = (CommonRewardType) Enum.Parse(typeof(CommonRewardType),data.RewardType);
        Value = data.Value;
        switch (RewardType)
        {
            // Equip rows leave Equip unset in this constructor.
            case CommonRewardType.Equip:
                break;
            case CommonRewardType.GeniusFrag:
            // Genius ids are 1-based here (RewardID 1 is list index 0), while items and pets are
            // looked up by RewardID directly.
            Genius = Singleton<GeniusManager>.Instance.AllGeniusList[data.RewardID - 1];
            break;
            case CommonRewardType.Item:
            Item = Singleton<ItemManager>.Instance.AllItemDic[data.RewardID]; 
            break;
            case CommonRewardType.Fashion:
            // GetCopy gives the store entry its own object instead of the manager's shared one.
            Dress = Singleton<FashionManager>.Instance.GetFashionById(data.RewardID).GetCopy();
            break;
            case CommonRewardType.Pet:
            case CommonRewardType.PetFrag:
            Pet = Singleton<PetManager>.Instance.AllPetList[data.RewardID].GetCopy();
            break;
        }
    }

  
    

    public override void SoldThisItem()
    {
        List<CommonRewardData> temp = new List<CommonRewardData>();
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
                // A Pet reward always has quantity 1, while PetFrag uses the configured Value.
                TheItemReward = new CommonRewardData(CommonRewardType.Pet, Pet, 1);
                break;
            case CommonRewardType.PetFrag:
                TheItemReward = new CommonRewardData(CommonRewardType.PetFrag, Pet, Value);
                break;
        }

        RewardHelper.GetReward(TheItemReward, RewardSourceType.Store);
        MonoSingleton<ServerManager>.Instance.UserBehavior("侍宠商店购买", "购买了" +  TheItemReward.ToString());
        temp.Add(TheItemReward);

        // New equipment or fashion returns before the popup below.
        if (RewardType == CommonRewardType.Equip && Equip.IsNew){
            return;
        }

        if (RewardType == CommonRewardType.Fashion && Dress.IsNew){
            return;
        }

        RewardHelper.ShowCommonRewardPopup(temp);
    }
}
