using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The item catalogue, by ID. Besides the int key it can be read by item kind:
    /// AllItemDic[ItemType.CostItem_Gold_Once] is the (first) item of that kind.
    /// </summary>
    public class ItemDic : Dictionary<int, ItemInfo>
    {
        public ItemInfo this[ItemType type]
        {
            get
            {
                foreach (ItemInfo info in Values)
                {
                    if (info.ThisItemType == type)
                    {
                        return info;
                    }
                }
                throw new KeyNotFoundException("no item of type " + type);
            }
        }
    }

    /// <summary>
    /// The item catalogue and the use of bag items. The counts themselves live in the current hero's
    /// ItemInfoList (HeroInfo adds, removes and saves them).
    /// </summary>
    [Hotfix(HotfixFlag.Stateless), LuaCallCSharp(GenFlag.No)]
    public class ItemManager : Singleton<ItemManager>
    {
        public ItemDic AllItemDic { get; private set; }

        public ItemManager()
        {
            AllItemDic = new ItemDic();
        }

        [SingletonData("Init", new string[] { })]
        public override void InitLocalData()
        {
            AllItemDic.Clear();
            foreach (ItemData data in MonoSingleton<LocalData>.Instance.ItemDataList)
            {
                AllItemDic.Add(data.ID, new ItemInfo(data));
            }
        }

        /// <summary>
        /// The choices of each choose box, keyed by the box's UsedValue. Built on each read from the
        /// rows, so every popup gets its own reward objects.
        /// </summary>
        public Dictionary<int, List<CommonRewardData>> ChooseRewardDic
        {
            get
            {
                Dictionary<int, List<CommonRewardData>> result = new Dictionary<int, List<CommonRewardData>>();
                foreach (ChooseRewardData row in MonoSingleton<LocalData>.Instance.ChooseRewardDataList)
                {
                    CommonRewardType type = (CommonRewardType)Enum.Parse(typeof(CommonRewardType), row.RewardType);
                    CommonRewardData reward = RewardHelper.GetCommonReward(type, row.RewardId, row.Value);
                    if (reward == null)
                    {
                        continue;
                    }
                    List<CommonRewardData> list;
                    if (!result.TryGetValue(row.GroupId, out list))
                    {
                        list = new List<CommonRewardData>();
                        result.Add(row.GroupId, list);
                    }
                    list.Add(reward);
                }
                return result;
            }
        }

        /// <summary>
        /// Null when the ID is not in the catalogue.
        /// </summary>
        public ItemInfo GetItemInfoByID(int id)
        {
            ItemInfo info;
            AllItemDic.TryGetValue(id, out info);
            return info;
        }

        /// <summary>
        /// How many of this item the current hero holds; 0 for an unknown ID or one never held.
        /// </summary>
        public int GetItemNumById(int id)
        {
            ItemInfo info = GetItemInfoByID(id);
            if (info == null || User.Me.CurHero == null)
            {
                return 0;
            }
            ObscuredInt num;
            if (User.Me.CurHero.ItemInfoList.TryGetValue(info, out num))
            {
                return num;
            }
            return 0;
        }

        /// <summary>
        /// Spends num of the item as a cost: they leave the bag and nothing else happens.
        /// </summary>
        public void UseItem(int id, int num)
        {
            ItemInfo info = GetItemInfoByID(id);
            if (info == null || num <= 0)
            {
                return;
            }
            Singleton<GameCountManager>.Instance.CheckItem(id);
            if (GetItemNumById(id) < num)
            {
                Debug.LogError("UseItem: not enough of item " + id);
                return;
            }
            User.Me.CurHero.RemoveItem(info, num);
            Singleton<MessageManager>.Instance.CastEvent("Data", "UseItem");
        }

        public void UseItem(int id, ObscuredInt num)
        {
            UseItem(id, (int)num);
        }

        /// <summary>
        /// Uses num items from the bag for their effect. Choose boxes open their popup, which takes
        /// the items away itself once a choice is made; the other kinds are removed here after their
        /// effect is given.
        /// </summary>
        public void UseItem(ItemInfo item, int num)
        {
            if (item == null || num <= 0)
            {
                return;
            }
            if (GetItemNumById(item.ID) < num)
            {
                MessageHelper.ShowShortMessage(new string[] { Localization.Get("notEnoughItem") });
                return;
            }
            Singleton<GameCountManager>.Instance.CheckItem(item.ID);
            List<CommonRewardData> rewards = new List<CommonRewardData>();
            switch (item.ThisItemType)
            {
                case ItemType.ChooseBox:
                case ItemType.ManyChooseBox:
                case ItemType.JewelChooseBox:
                    RewardHelper.ShowChooseReward(item);
                    return;
                case ItemType.RandomBox:
                    for (int i = 0; i < num; i++)
                    {
                        rewards.Add(Singleton<EDDropManager>.Instance.GetRandomDropInGroup((int)item.UsedValue));
                    }
                    break;
                case ItemType.JewelBox:
                    for (int i = 0; i < num; i++)
                    {
                        rewards.AddRange(Singleton<JewelDropManager>.Instance.UseJewelBox(item.ID));
                    }
                    break;
                case ItemType.ExpPotion:
                    User.Me.CurHero.AddExp((int)item.UsedValue * num);
                    break;
            }
            User.Me.CurHero.RemoveItem(item, num);
            if (rewards.Count > 0)
            {
                RewardHelper.GetReward(rewards, RewardSourceType.FromItem);
                RewardHelper.ShowCommonRewardPopup(rewards, 0f, 0f);
            }
            Singleton<MessageManager>.Instance.CastEvent("Data", "UseItem");
        }
    }
}
