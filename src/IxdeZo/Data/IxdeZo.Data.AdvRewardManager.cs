/*
 * Supplies adventure rewards. It loads weighted win and lose tables and dragon-wish pools from
 * LocalData, draws rewards by weight, maps grid types to fixed or config-driven rewards, and runs
 * the dragon-wish flow. A wish takes two steps. An AskServerFor method stores the matching
 * callback in CachedDragonWishContent and calls AdventureManager.DragonWish. GetCachedReward later
 * runs that callback once, and the callback builds the reward and passes it to ShowReward to grant
 * and display. Only the latest request is kept, and InitLocalData must run before any draw because
 * every table starts empty.
 */
namespace IxdeZo.Data
{
    using CodeStage.AntiCheat.ObscuredTypes;
    using LitJson;
    using FensaVel;
    using FensaVel.UI;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using XLua;

    [Hotfix(HotfixFlag.Stateless), LuaCallCSharp(GenFlag.No)]
    public class AdvRewardManager : Singleton<AdvRewardManager>
    {
        /// <summary>
        /// Win and lose tables, keyed by reward ID and filled by InitLocalData.
        /// </summary>
        public Dictionary<int, AdvRewardInfo> AdvWinRewardList;
        public Dictionary<int, AdvRewardInfo> AdvLoseRewardList;
        /// <summary>
        /// Wish pools for pet fragments, genius fragments and totems, sampled by weight.
        /// </summary>
        public List<PetActivityRewardInfo> WishPetFragList;
        public List<PetActivityRewardInfo> WishGeniusFragList;
        public List<PetActivityRewardInfo> WishTotemList;
        /// <summary>
        /// Pending wish-result callback, set by an AskServerFor method and run then cleared by
        /// GetCachedReward.
        /// </summary>
        public Action CachedDragonWishContent;

        public AdvRewardManager()
        {
            this.AdvWinRewardList = new Dictionary<int, AdvRewardInfo>();
            this.AdvLoseRewardList = new Dictionary<int, AdvRewardInfo>();
            this.WishPetFragList = new List<PetActivityRewardInfo>();
            this.WishGeniusFragList = new List<PetActivityRewardInfo>();
            this.WishTotemList = new List<PetActivityRewardInfo>();
        }

        /// <summary>
        /// For an item reward with ID 0x2e, overwrites Value with the level-based count from
        /// GetCommonTotemMatNum. Table rewards of that item then get the same count as the
        /// TotemMat_Common grid reward.
        /// </summary>
        private void CheckNeedReplaceValue(CommonRewardData reward)
        {
            if ((reward.RewardType == CommonRewardType.Item) && (reward.Item.ID == 0x2e))
            {
                reward.Value = this.GetCommonTotemMatNum();
            }
        }

        public void AskServerForJewel(GameObject btn)
        {
            // Replacing the field means a second request before GetCachedReward drops the first
            // one; nothing is granted here, only later when the callback runs.
            this.CachedDragonWishContent = new Action(this.WishJewelCallBack);
            Singleton<AdventureManager>.Instance.DragonWish();
        }

        public void AskServerForWishDiamond(GameObject btn)
        {
            this.CachedDragonWishContent = new Action(this.WishDiamondCallBack);
            Singleton<AdventureManager>.Instance.DragonWish();
        }

        public void AskServerForWishGenius(GameObject btn)
        {
            this.CachedDragonWishContent = new Action(this.WishGeniusCallBack);
            Singleton<AdventureManager>.Instance.DragonWish();
        }

        public void AskServerForWishGold(GameObject btn)
        {
            this.CachedDragonWishContent = new Action(this.WishGoldCallBack);
            Singleton<AdventureManager>.Instance.DragonWish();
        }

        public void AskServerForWishPet(GameObject btn)
        {
            this.CachedDragonWishContent = new Action(this.WishPetCallBack);
            Singleton<AdventureManager>.Instance.DragonWish();
        }

        public void AskServerForWishTotem(GameObject btn)
        {
            this.CachedDragonWishContent = new Action(this.WishTotemCallBack);
            Singleton<AdventureManager>.Instance.DragonWish();
        }

        public void GetCachedReward()
        {
            // Does nothing when no wish is pending. Clearing the field after the call means a
            // repeated call cannot grant the same wish twice.
            if (this.CachedDragonWishContent != null)
            {
                this.CachedDragonWishContent();
                this.CachedDragonWishContent = null;
            }
        }

        /// <summary>
        /// Count is 20 plus 10 times the natural log of the hero's current level, truncated: level
        /// 1 gives 20, and level 100 gives 10 × 4.605 → 46, so 66.
        /// </summary>
        private int GetCommonTotemMatNum() => 
            (((int) (10f * Mathf.Log((float) (int) User.Me.CurHero.CurLevel))) + 20);

        /// <summary>
        /// A fixed 500 diamonds.
        /// </summary>
        private CommonRewardData GetWishDiamondReward() => 
            new CommonRewardData(CommonRewardType.Diamond, 500);

        private CommonRewardData GetWishGeniusFragReward()
        {
            // Weighted draw over the genius pool. Each entry becomes a RandomObject with its Id
            // and its weight cast to int, one is drawn, and its PetReward is found by Id. If Ids
            // repeat, Find returns the first match.
            List<RandomObject> randomList = new List<RandomObject>();
            foreach (PetActivityRewardInfo info in this.WishGeniusFragList)
            {
                randomList.Add(new RandomObject { Id = info.Id, Weight = (int) info.Weight });
            }
            int id = RandomHelper.GetRandomList<RandomObject>(randomList, 1)[0].Id;
            return this.WishGeniusFragList.Find(t => t.Id == id).PetReward;
        }

        private CommonRewardData GetWishGoldReward()
        {
            // Gold is whatever the offline bonus calculation returns for the argument 600.0.
            OfflineBonusInfo offlineBonus = Singleton<OfflineBonusManager>.Instance.GetOfflineBonus(600.0);
            return new CommonRewardData(CommonRewardType.Gold, offlineBonus.Gold);
        }

        /// <summary>
        /// Five of item 0x1a.
        /// </summary>
        private CommonRewardData GetWishJewelReward() => 
            new CommonRewardData(CommonRewardType.Item, 0x1a, 5);

        private CommonRewardData GetWishPetFragReward()
        {
            // Same weighted draw as GetWishGeniusFragReward, over the pet-fragment pool.
            List<RandomObject> randomList = new List<RandomObject>();
            foreach (PetActivityRewardInfo info in this.WishPetFragList)
            {
                randomList.Add(new RandomObject { Id = info.Id, Weight = (int) info.Weight });
            }
            int id = RandomHelper.GetRandomList<RandomObject>(randomList, 1)[0].Id;
            return this.WishPetFragList.Find(t => t.Id == id).PetReward;
        }

        private CommonRewardData GetWishTotemReward()
        {
            // Same weighted draw, over the totem pool.
            List<RandomObject> randomList = new List<RandomObject>();
            foreach (PetActivityRewardInfo info in this.WishTotemList)
            {
                randomList.Add(new RandomObject { Id = info.Id, Weight = (int) info.Weight });
            }
            int id = RandomHelper.GetRandomList<RandomObject>(randomList, 1)[0].Id;
            return this.WishTotemList.Find(t => t.Id == id).PetReward;
        }

        [SingletonData("Init", new string[] { "IxdeZo.Data.ItemManager.InitLocalData", "IxdeZo.Data.EquipManager.InitLocalData", "IxdeZo.Data.GeniusManager.InitLocalData", "IxdeZo.Data.JewelManager.InitLocalData", "IxdeZo.Data.PetManager.InitLocalData", "IxdeZo.Data.FashionManager.InitLocalData" })]
        public override void InitLocalData()
        {
            // Dictionary.Add throws on a repeated ID, so each table row needs a unique ID, and a
            // second InitLocalData call would throw; the three lists have no such check and would
            // gain duplicates.
            MonoSingleton<LocalData>.Instance.AdvWinRewardDataList.ForEach(delegate (AdvRewardData advRewardData) {
                this.AdvWinRewardList.Add(advRewardData.ID, new AdvRewardInfo(advRewardData));
            });
            MonoSingleton<LocalData>.Instance.AdvLoseRewardDataList.ForEach(delegate (AdvRewardData advRewardData) {
                this.AdvLoseRewardList.Add(advRewardData.ID, new AdvRewardInfo(advRewardData));
            });
            MonoSingleton<LocalData>.Instance.WishPetFragList.ForEach(delegate (PetActivityRewardData t) {
                this.WishPetFragList.Add(new PetActivityRewardInfo(t));
            });
            MonoSingleton<LocalData>.Instance.WishGeniusFragList.ForEach(delegate (PetActivityRewardData t) {
                this.WishGeniusFragList.Add(new PetActivityRewardInfo(t));
            });
            MonoSingleton<LocalData>.Instance.WishTotemList.ForEach(delegate (PetActivityRewardData t) {
                this.WishTotemList.Add(new PetActivityRewardInfo(t));
            });
        }

        /// <summary>
        /// Maps a grid type to its reward. Chest draws from the win table, and the two diamond
        /// types read their amounts from UniData. Each specific totem type gives one of its item,
        /// and TotemMat_Common gives the level-based count of item 0x2e. Any other type returns
        /// null, which callers must handle.
        /// </summary>
        public CommonRewardData GetNormalGridReward(AdvGridType gridType)
        {
            switch (gridType)
            {
                case AdvGridType.Chest:
                    return this.GetSingleWinReward();

                case AdvGridType.Diamond:
                    return new CommonRewardData(CommonRewardType.Diamond, (int) MonoSingleton<UniData>.Instance.GridDiamondReward);

                case AdvGridType.Double_Diamond:
                    return new CommonRewardData(CommonRewardType.Diamond, (int) MonoSingleton<UniData>.Instance.GridDoubleDiamondReward);

                case AdvGridType.TotemMat_HP:
                    return new CommonRewardData(CommonRewardType.Item, Singleton<ItemManager>.Instance.GetItemInfoByID(0x2f), 1);

                case AdvGridType.TotemMat_Attack:
                    return new CommonRewardData(CommonRewardType.Item, Singleton<ItemManager>.Instance.GetItemInfoByID(0x30), 1);

                case AdvGridType.TotemMat_Hit:
                    return new CommonRewardData(CommonRewardType.Item, Singleton<ItemManager>.Instance.GetItemInfoByID(0x31), 1);

                case AdvGridType.TotemMat_Dodge:
                    return new CommonRewardData(CommonRewardType.Item, Singleton<ItemManager>.Instance.GetItemInfoByID(50), 1);

                case AdvGridType.TotemMat_Critical:
                    return new CommonRewardData(CommonRewardType.Item, Singleton<ItemManager>.Instance.GetItemInfoByID(0x33), 1);

                case AdvGridType.TotemMat_Tenacity:
                    return new CommonRewardData(CommonRewardType.Item, Singleton<ItemManager>.Instance.GetItemInfoByID(0x34), 1);

                case AdvGridType.TotemMat_Common:
                    return new CommonRewardData(CommonRewardType.Item, Singleton<ItemManager>.Instance.GetItemInfoByID(0x2e), this.GetCommonTotemMatNum());

                default:
                    return null;
            }
        }

        public CommonRewardData GetSingleLoseReward()
        {
            // Weighted draw over the lose table. The reward is then looked up by key in
            // AdvLoseRewardList and gets the level-based count if it is item 0x2e.
            List<RandomObject> randomList = new List<RandomObject>();
            foreach (AdvRewardInfo info in this.AdvLoseRewardList.Values)
            {
                randomList.Add(new RandomObject { Id = info.Id, Weight = (int) info.Weight });
            }
            int id = RandomHelper.GetRandomList<RandomObject>(randomList, 1)[0].Id;
            CommonRewardData reward = this.AdvLoseRewardList[id].Reward;
            this.CheckNeedReplaceValue(reward);
            return reward;
        }

        public CommonRewardData GetSingleWinReward()
        {
            // Same as GetSingleLoseReward but over the win table; GetNormalGridReward uses it for
            // Chest grids.
            List<RandomObject> randomList = new List<RandomObject>();
            foreach (AdvRewardInfo info in this.AdvWinRewardList.Values)
            {
                randomList.Add(new RandomObject { Id = info.Id, Weight = (int) info.Weight });
            }
            int id = RandomHelper.GetRandomList<RandomObject>(randomList, 1)[0].Id;
            CommonRewardData reward = this.AdvWinRewardList[id].Reward;
            this.CheckNeedReplaceValue(reward);
            return reward;
        }

        private void OnServerMessage(string eventName, JsonData data)
        {
        }

        /// <summary>
        /// Grants the reward before showing the popup, then closes DragonWishPopup only if it is
        /// open.
        /// </summary>
        private void ShowReward(CommonRewardData reward)
        {
            RewardHelper.GetReward(reward, RewardSourceType.Other);
            RewardHelper.ShowCommonRewardPopup(new CommonRewardData[] { reward });
            if (Singleton<MMUIManager>.Instance.IsWindowOpen("DragonWishPopup"))
            {
                Singleton<MMUIManager>.Instance.CloseWindow("DragonWishPopup");
            }
        }

        /// <summary>
        /// Each wish callback builds its reward only when run, so random pools and level-based
        /// counts are read when GetCachedReward runs, not when the wish is requested.
        /// </summary>
        public void WishDiamondCallBack()
        {
            CommonRewardData wishDiamondReward = this.GetWishDiamondReward();
            this.ShowReward(wishDiamondReward);
        }

        public void WishGeniusCallBack()
        {
            CommonRewardData wishGeniusFragReward = this.GetWishGeniusFragReward();
            this.ShowReward(wishGeniusFragReward);
        }

        public void WishGoldCallBack()
        {
            CommonRewardData wishGoldReward = this.GetWishGoldReward();
            this.ShowReward(wishGoldReward);
        }

        public void WishJewelCallBack()
        {
            CommonRewardData wishJewelReward = this.GetWishJewelReward();
            this.ShowReward(wishJewelReward);
        }

        public void WishPetCallBack()
        {
            CommonRewardData wishPetFragReward = this.GetWishPetFragReward();
            this.ShowReward(wishPetFragReward);
        }

        public void WishTotemCallBack()
        {
            CommonRewardData wishTotemReward = this.GetWishTotemReward();
            this.ShowReward(wishTotemReward);
        }
    }
}
