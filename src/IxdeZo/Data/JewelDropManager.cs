/*
 * Turns configured jewel box drop rows into weighted entries and opens jewel boxes with them.
 * UseJewelBox finds the box row for the current hero type, hero level, upgrade level and box type
 * through GetCurrentJewelBoxId. It then draws JewelNum rewards from that row's drop group with
 * GetRandomDropInGroup. DropInfoList is the shared state: InitLocalData must fill it from
 * LocalData before any draw, and each draw filters it by group.
 */
using System;
using System.Collections.Generic;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// One drop entry within a group; Id and Weight live on the RandomObject base and are filled
    /// from RealId and ChanceInGroup.
    /// </summary>
    [Hotfix(HotfixFlag.Stateless)]
    [LuaCallCSharp(GenFlag.No)]
    public class JewelDropInfo : RandomObject
    { 
        public int GroupId; 
        public CommonRewardType DropType; 
        public int RewardNum; 
  
        public JewelDropInfo(JewelDropData dropData) 
        { 
            GroupId = dropData.GroupId; 
            // Enum.Parse is case-sensitive here and throws if the configured Type string names no
            // CommonRewardType member.
            DropType = (CommonRewardType)Enum.Parse(typeof(CommonRewardType), dropData.Type); 
            Id = dropData.RealId; 
            RewardNum = dropData.RewardNum; 
            Weight = dropData.ChanceInGroup;
        } 
    }

    [Hotfix(HotfixFlag.Stateless)]
    [LuaCallCSharp(GenFlag.No)]
    public class JewelDropManager : Singleton<JewelDropManager>
    {
        public List<JewelDropInfo> DropInfoList;
        public JewelDropManager()
        {
            DropInfoList = new List<JewelDropInfo>();
        }

        [SingletonData("Init", new string[] { "IxdeZo.Data.ItemManager.InitLocalData", "IxdeZo.Data.EquipManager.InitLocalData", "IxdeZo.Data.GeniusManager.InitLocalData", "IxdeZo.Data.JewelManager.InitLocalData", "IxdeZo.Data.PetManager.InitLocalData", "IxdeZo.Data.FashionManager.InitLocalData" })]
        public override void InitLocalData()
        {
            // Clearing first lets this run again after a data reload without doubling every entry.
            DropInfoList.Clear();
            foreach (var data in MonoSingleton<LocalData>.Instance.JewelBoxDropData)
            {
                DropInfoList.Add(new JewelDropInfo(data));
            }
        }

        //根据背包的机会对其进行随机抽取掉落
        public CommonRewardData GetRandomDropInGroup(int groupId)
        {
            // All entries of the requested group are the candidates, and RandomHelper draws one of
            // them.
            List<JewelDropInfo> dropList = this.DropInfoList.FindAll((dropData) =>
            {
                return dropData.GroupId == groupId;
            });
            JewelDropInfo dropInfo = RandomHelper.GetRandomList(dropList, 1)[0];

            CommonRewardData comData = null;
            
            switch (dropInfo.DropType)
            {
                case CommonRewardType.Genius:
                    // Genius rewards get a copy of the looked-up info, whereas Item rewards below
                    // pass the manager's returned object as is.
                    comData = new CommonRewardData(CommonRewardType.Genius, Singleton<GeniusManager>.Instance.GetGeniusInfoById(dropInfo.Id).GetCopy(), dropInfo.RewardNum);
                    break;
                case CommonRewardType.GeniusFrag:
                    comData = new CommonRewardData(CommonRewardType.GeniusFrag, Singleton<GeniusManager>.Instance.GetGeniusInfoById(dropInfo.Id).GetCopy(), dropInfo.RewardNum);
                    break;
                case CommonRewardType.Item:
                    comData = new CommonRewardData(CommonRewardType.Item, Singleton<ItemManager>.Instance.GetItemInfoByID(dropInfo.Id), dropInfo.RewardNum);
                    break;
                case CommonRewardType.Gold:
                    var level = (int)User.Me.CurHero.CurLevel;
                    // Gold ignores RewardNum and scales with hero level; at level 10 this gives
                    // 5*100 + 7000 + 1500 = 9000.
                    var goldNum = 5 * level * level + 700 * level + 1500;
                    comData = new CommonRewardData(CommonRewardType.Gold, goldNum);
                    break;
                case CommonRewardType.Diamond:
                    // The int overload of Range excludes its upper bound, so this gives 5 to 10
                    // diamonds and ignores RewardNum.
                    comData = new CommonRewardData(CommonRewardType.Diamond, UnityEngine.Random.Range(5, 11));
                    break;
                case CommonRewardType.PetFrag:
                    // Only the count is passed, so the entry's Id plays no part for pet fragments.
                    comData = new CommonRewardData(CommonRewardType.PetFrag,dropInfo.RewardNum);
                    break;
                case CommonRewardType.Pet:
                    comData = RewardHelper.GetCommonReward(CommonRewardType.Pet, dropInfo.Id, dropInfo.RewardNum);
                    break;
                case CommonRewardType.Jewel:
                    comData = RewardHelper.GetCommonReward(CommonRewardType.Jewel, dropInfo.Id, dropInfo.RewardNum);
                    break;
                default:
                    // Any other type goes through RewardHelper with the entry's Id and count.
                    comData = RewardHelper.GetCommonReward(dropInfo.DropType, dropInfo.Id, dropInfo.RewardNum);
                    break;
            }
            return comData;
        }

        //开启对应的宝箱
        public List<CommonRewardData> UseJewelBox(int id)
        {
			var rewardList=new List<CommonRewardData>();
            // Id 26 selects the Update box type, and any other id selects Rare.
            JewelType type = id == 26 ? JewelType.Update : JewelType.Rare;

            JewelBoxData boxData = GetCurrentJewelBoxId(type);
            // Each pass is a separate draw from the same group, so one box can yield the same
            // entry more than once.
            for (int i = 0; i < boxData.JewelNum; i++)
            {
                rewardList.Add(GetRandomDropInGroup(boxData.JewelGroupId));
            }
            return rewardList;
        }
//根据升级等级获取当前宝石箱的Id
        private JewelBoxData GetCurrentJewelBoxId(JewelType type)
        {
            var upgradeLevel = (int)Singleton<UpgradeManager>.Instance.UpgradeLevel;
            var heroType =User.Me.CurHero.HeroType.ToString();
            var currentLevel = (int)User.Me.CurHero.CurLevel;
            // The candidates share the current upgrade level, hero type and box type string.
            List<JewelBoxData> findList =MonoSingleton<LocalData>.Instance.JewelBoxDataList.FindAll((t) => t.UpgradeLevel == upgradeLevel && t.HeroType == heroType&&t.BoxType==type.ToString());
            bool hasData = false;
            // The loop keeps the HeroLevel of the last candidate in list order that the hero has
            // reached. For example, a hero at level 35 with rows at 1, 20 and 40 in that order
            // ends with 20.
            foreach (var box in findList)
            {
                if ((int)User.Me.CurHero.CurLevel >= box.HeroLevel)
                {
                    currentLevel = box.HeroLevel;
                    hasData = true;
                }
            }

            if (!hasData)
            {
                // When no row is reachable, fall back to the last row in the list with a lower
                // upgrade level and take both its upgrade and hero levels.
                if (upgradeLevel > 0)
                {
                    var lastData =MonoSingleton<LocalData>.Instance.JewelBoxDataList.FindLast((t) => t.UpgradeLevel < upgradeLevel && t.HeroType == heroType&& t.BoxType == type.ToString());
                    upgradeLevel = lastData.UpgradeLevel;
                    currentLevel = lastData.HeroLevel;
                }
                else
                {
                    // At upgrade level 0 with no reachable row, the first row for this hero and
                    // box type is returned directly.
                    return MonoSingleton<LocalData>.Instance.JewelBoxDataList.Find((t) => t.HeroType == heroType&& t.BoxType == type.ToString());
                }
            }
            // The final lookup matches all four keys, so the chosen levels must name an existing
            // row, or Find returns null.
            var jewelBoxData =MonoSingleton<LocalData>.Instance.JewelBoxDataList.Find((t) => t.HeroLevel == currentLevel && t.HeroType == heroType && t.UpgradeLevel == upgradeLevel&&t.BoxType == type.ToString());
            return jewelBoxData;
        }
    }
}
