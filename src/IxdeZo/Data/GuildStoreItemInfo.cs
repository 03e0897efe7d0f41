/*
 * Describes one guild store entry built from a GuildStoreData config row. The reward type string
 * is parsed to CommonRewardType, and the matching genius, item, fashion or pet is looked up from
 * its manager. SoldThisItem grants the reward, raises PurchaseTimes and may show a popup, and
 * IsSoldOut compares that count with the row's limit. Only the ID and the purchase count are
 * saved; everything else is rebuilt from config.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// 公会商店物品信息脚本
/// </summary>
public class GuildStoreItemInfo : IxdeZo.Data.StoreItemInfo
{
    /// <summary>
    /// 购买次数
    /// </summary>
    public ObscuredInt PurchaseTimes;

    public GuildStoreItemInfo(IxdeZo.Data.GuildStoreData data)
    {
        ID = data.ID;
        Price = data.Price;
        // Every guild entry is priced in guild gold.
        ThisUsedItemType = IxdeZo.Data.UsedItemType.GuildGold;
        //商品类型
        RewardType = (IxdeZo.Data.CommonRewardType) Enum.Parse(typeof (IxdeZo.Data.CommonRewardType), data.RewardType);
        //商品数量
        Value = data.Value;
        //最大购买次数
        MaxPurchaseTimes = data.MaxPurchaseTimes;
        // Enum.Parse just above throws for a string that is not a CommonRewardType name, so config
        // values must match the enum exactly.
        switch (RewardType)
        {
            case IxdeZo.Data.CommonRewardType.Equip:
                break;
            case IxdeZo.Data.CommonRewardType.GeniusFrag:
                // Genius IDs are 1-based here, so RewardID 1 reads list index 0. Item IDs are
                // dictionary keys, and pet IDs are list indexes used as they are.
                Genius = IxdeZo.Data.GeniusManager.Instance.AllGeniusList[data.RewardID - 1];
                break;
            case IxdeZo.Data.CommonRewardType.Item:
                Item = IxdeZo.Data.ItemManager.Instance.AllItemDic[data.RewardID];
                break;
            case IxdeZo.Data.CommonRewardType.Fashion:
                Dress = IxdeZo.Data.FashionManager.Instance.GetFashionById(data.RewardID).GetCopy();
                break;
            case IxdeZo.Data.CommonRewardType.PetFrag:
            // Both types resolve to a pet object; they differ only in how SoldThisItem builds the
            // reward.
            case IxdeZo.Data.CommonRewardType.Pet:
                Pet = IxdeZo.Data.PetManager.Instance.AllPetList[data.RewardID].GetCopy();
                break;
        }
    }

    /// <summary>
    /// 获取当前物品是否可以购买
    /// </summary>
    public override ObscuredBool IsSoldOut => PurchaseTimes >= MaxPurchaseTimes;

    /// <summary>
    /// Set once from config. A limit of 3 lets counts 0, 1 and 2 buy and is sold out at 3, and a
    /// limit of 0 is sold out from the start.
    /// </summary>
    public ObscuredInt MaxPurchaseTimes { get; private set; }

    #region 出售物品

    /// <summary>
    /// 出售物品
    /// </summary>
    public override void SoldThisItem()
    {
        var dataList = new System.Collections.Generic.List<IxdeZo.Data.CommonRewardData>();
        switch (RewardType)
        {
            case IxdeZo.Data.CommonRewardType.Equip:
                TheItemReward = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Equip, Equip);
                break;
            case IxdeZo.Data.CommonRewardType.GeniusFrag:
                TheItemReward = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.GeniusFrag, Genius, Value);
                break;
            case IxdeZo.Data.CommonRewardType.Item:
                TheItemReward = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Item, Item, Value);
                break;
            case IxdeZo.Data.CommonRewardType.Fashion:
                TheItemReward = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Fashion, Dress);
                break;
            case IxdeZo.Data.CommonRewardType.Pet:
                // Pets grant exactly one, while PetFrag, GeniusFrag and Item use the configured
                // Value.
                TheItemReward = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Pet, Pet,1);
                break;
            case IxdeZo.Data.CommonRewardType.PetFrag:
                TheItemReward = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.PetFrag, Pet,Value);
                break;

        }
        IxdeZo.Data.RewardHelper.GetReward(TheItemReward, IxdeZo.Data.RewardSourceType.Store);
        // Counted after granting; GuildStoreManager.PurchaseItem saves the new count.
        PurchaseTimes++;
        dataList.Add(TheItemReward);
        // Equipment or fashion flagged IsNew skips the common popup; every other reward shows it.
        if (RewardType == IxdeZo.Data.CommonRewardType.Equip && Equip.IsNew)
        {
            
        }else if (RewardType == IxdeZo.Data.CommonRewardType.Fashion && Dress.IsNew)
        {
            
        }
        else
        {
            IxdeZo.Data.RewardHelper.ShowCommonRewardPopup(dataList, 0, 0);
        }
    }

    #endregion

    /// <summary>
    /// 获取保存的数据
    /// </summary>
    /// <returns></returns>
    public IxdeZo.Data.GuildStoreSaveData GetSaveData()
    {
        // RefreshData later matches this ID and count back onto the entry rebuilt from config.
        return new IxdeZo.Data.GuildStoreSaveData()
        {
            ID = this.ID,
            CurrentPurchaseTimes = PurchaseTimes
        };
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="data"></param>
    public void RefreshData(IxdeZo.Data.GuildStoreSaveData data)
    {
        this.PurchaseTimes = data.CurrentPurchaseTimes;
    }
}

namespace IxdeZo.Data
{
    /// <summary>
    /// 公会商店原始数据
    /// </summary>
    [Serializable]
    public class GuildStoreData
    {
        public int ID;              //ID
        public string RewardType;   //购买的物品类型
        public int RewardID;        //购买的物品ID
        public int Value;           //购买的物品数量
        public int Price;           //价格
        public int MaxPurchaseTimes;//可购买的最大次数
    }

    /// <summary>
    /// 公会商店保存数据
    /// </summary>
    public class GuildStoreSaveData
    {
        public int ID;
        public int CurrentPurchaseTimes;
    }
}
