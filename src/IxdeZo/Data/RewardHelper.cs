/*
 * Builds, shows, grants and pays for rewards and costs held as CommonRewardData. GetCommonReward
 * and GetARandomReward create reward entries. GetReward applies them to the hero and to the
 * singleton managers, and RewardFigureOut then reports the Diamond part. The ShowCommonRewardPopup
 * overloads and the other Show methods open named windows through MMUIManager, passing parameters
 * as key/value pairs built by MMUIHelper.Hash. The first overload merges lists longer than four
 * entries through DealRewardList. IsCostAvailable both checks and deducts a cost, and it falls
 * back to ShowLack when the balance is short.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Data;
using IxdeZo.UI;
using FensaVel.UI;

namespace IxdeZo.Data
{
    public static class RewardHelper
    {
        private static System.Action GeniusPopUp;
        private static System.Action PetChestPopUp;

        // show common reward popup
        public static void ShowCommonRewardPopup(List<CommonRewardData> rewardList, float delay = 0, float closeDelay = 0)
        {
            // A null or empty list returns at once, so no window is opened and no close is
            // scheduled.
            if (rewardList == null || rewardList.Count == 0)
            {
                return;
            }

            // deal reward list
            List<CommonRewardData> tempList = new List<CommonRewardData>();
            // Only lists of five or more entries are merged; up to four are shown exactly as
            // given. For example, Gold 100, Item A×2, Gold 50, Item A×3 and Diamond 10 are five
            // entries, which become Gold 150, Diamond 10 and Item A×5.
            if (rewardList.Count > 4)
            {
                tempList = DealRewardList(rewardList);
            }
            else
            {
                tempList = rewardList;
            }

            // The window opens after delay seconds; with the default of 0 the open is still handed
            // to TimeHelper rather than done inline.
            TimeHelper.StartDelayAction(delegate {
                Singleton< MMUIManager >.Instance.OpenWindow("CommonRewardPopup", MMUIHelper.Hash("RewardList", tempList, "Title", Localization.Get("congratulation")));
            }, delay);

            // Both timers start at this call, so closeDelay counts from the call, not from the
            // moment the window opens. A value of 0 or below means the window stays until closed
            // elsewhere.
            if (closeDelay > 0)
            {
                TimeHelper.StartDelayAction(delegate
                {
                    MMUIManager.Instance.CloseWindow("CommonRewardPopup");
                }, closeDelay);
            }
        }


        /// <summary>
        /// Collapses duplicate rewards so a long list shows fewer entries. Items, genius fragments,
        /// pet fragments and jewels are grouped by their own id. The six currency types are summed
        /// into single totals. Every other type passes through unmerged, in input order, after the
        /// grouped entries.
        /// </summary>
        private static List<CommonRewardData> DealRewardList(List<CommonRewardData> rewardList)
        {
            List<CommonRewardData> tempList = new List<CommonRewardData>();
            List<CommonRewardData> restList = new List<CommonRewardData>();

            // Each dictionary maps an id to the one merged entry for that id within its reward
            // type.
            Dictionary<int, CommonRewardData> itemDictionary = new Dictionary<int, CommonRewardData>();
            Dictionary<int, CommonRewardData> geniusDictionary = new Dictionary<int, CommonRewardData>();
            Dictionary<int, CommonRewardData> petDictionary = new Dictionary<int, CommonRewardData>();
            Dictionary<int, CommonRewardData> jewelDictionary = new Dictionary<int, CommonRewardData>();

            // Running totals for the six currency types that are always collapsed to one entry
            // each.
            int gold = 0, diamond = 0, honour = 0, melten = 0, guildGold = 0, courageEssence = 0;

            foreach (var reward in rewardList)
            {
                if (reward.RewardType == CommonRewardType.Item)
                {
                    // The first reward with a given id creates a fresh CommonRewardData carrying
                    // that reward's Value. Later rewards with the same id add their Value into
                    // that new entry, so the input entries are not the ones returned for these
                    // four types.
                    if (itemDictionary.ContainsKey(reward.Item.ID))
                    {
                        CommonRewardData item = itemDictionary[reward.Item.ID];
                        item.Value += reward.Value;
                    }
                    else
                    {
                        itemDictionary.Add(reward.Item.ID, new CommonRewardData(CommonRewardType.Item, reward.Item, reward.Value));
                    }
                }
                else if (reward.RewardType == CommonRewardType.GeniusFrag)
                {
                    if (geniusDictionary.ContainsKey(reward.Genius.Id))
                    {
                        CommonRewardData genius = geniusDictionary[reward.Genius.Id];
                        genius.Value += reward.Value;
                    }
                    else
                    {
                        geniusDictionary.Add(reward.Genius.Id, new CommonRewardData(CommonRewardType.GeniusFrag, reward.Genius, reward.Value));
                    }
                }
                else if (reward.RewardType == CommonRewardType.PetFrag)
                {
                    if (petDictionary.ContainsKey(reward.pet.PetID))
                    {
                        CommonRewardData pet = petDictionary[reward.pet.PetID];
                        pet.Value += reward.Value;
                    }
                    else
                    {
                        petDictionary.Add(reward.pet.PetID, new CommonRewardData(CommonRewardType.PetFrag, reward.pet, reward.Value));
                    }
                }
                else if (reward.RewardType == CommonRewardType.Jewel)
                {
                    if (jewelDictionary.ContainsKey(reward.jewel.Id))
                    {
                        CommonRewardData jewel = jewelDictionary[reward.jewel.Id];
                        jewel.Value += reward.Value;
                    }
                    else
                    {
                        jewelDictionary.Add(reward.jewel.Id, new CommonRewardData(CommonRewardType.Jewel, reward.jewel, reward.Value));
                    }
                }
                else
                {
                    // Currency rewards only add to a total here; any type not handled above, such
                    // as Equip or Fashion, goes to restList untouched.
                    switch (reward.RewardType)
                    {
                        case CommonRewardType.Gold:
                            {
                                gold += reward.Value;
                            }
                            break;
                        case CommonRewardType.Diamond:
                            {
                                diamond += reward.Value;
                            }
                            break;
                        case CommonRewardType.Honour:
                            {
                                honour += reward.Value;
                            }
                            break;
                        case CommonRewardType.Melten:
                            {
                                melten += reward.Value;
                            }
                            break;
                        case CommonRewardType.GuildGold:
                            {
                                guildGold += reward.Value;
                            }
                            break;
                        case CommonRewardType.CourageEssence:
                            {
                                courageEssence += reward.Value;
                            }
                            break;
                        default:
                            {
                                // Duplicates of these types are not merged, so two identical Equip
                                // rewards still show as two entries.
                                restList.Add(reward);
                            }
                            break;
                    }
                }
            }


            // A total is emitted only when it is above zero, so currencies whose values sum to 0
            // or less vanish from the merged list. Currencies come first, in the fixed order Gold,
            // Diamond, Honour, Melten, GuildGold, CourageEssence.
            if (gold > 0)
            {
                tempList.Add(new CommonRewardData(CommonRewardType.Gold, gold));
            }

            if (diamond > 0)
            {
                tempList.Add(new CommonRewardData(CommonRewardType.Diamond, diamond));
            }

            if (honour > 0)
            {
                tempList.Add(new CommonRewardData(CommonRewardType.Honour, honour));
            }

            if (melten > 0)
            {
                tempList.Add(new CommonRewardData(CommonRewardType.Melten, melten));
            }

            if (guildGold > 0)
            {
                tempList.Add(new CommonRewardData(CommonRewardType.GuildGold, guildGold));
            }

            if (courageEssence > 0)
            {
                tempList.Add(new CommonRewardData(CommonRewardType.CourageEssence, courageEssence));
            }

            // Grouped entries follow the currencies, type by type: items, genius fragments, pet
            // fragments, jewels, then the unmerged rest.
            foreach (var item in itemDictionary)
            {
                tempList.Add(item.Value);
            }

            foreach (var item in geniusDictionary)
            {
                tempList.Add(item.Value);
            }

            foreach (var item in petDictionary)
            {
                tempList.Add(item.Value);
            }

            foreach (var item in jewelDictionary)
            {
                tempList.Add(item.Value);
            }

            foreach (var item in restList)
            {
                tempList.Add(item);
            }

            return tempList;

        }

        /// <summary>
        /// Lets callers pass single rewards without building a list.
        /// </summary>
        public static void ShowCommonRewardPopup(params CommonRewardData[] reward)
        {
            if (reward == null || reward.Length == 0)
            {
                return;
            }
            List<CommonRewardData> theList = new List<CommonRewardData>();
            foreach (var item in reward)
            {
                // Null entries are dropped; if every entry is null, the list overload receives an
                // empty list and opens nothing.
                if (item != null)
                {
                    theList.Add(item);
                }
            }
            // Goes through the merging overload with no delay and no automatic close, so five or
            // more non-null entries are merged.
            ShowCommonRewardPopup(theList, 0, 0);
        }

        // show common reward popup with callback
        public static void ShowCommonRewardPopup(List<CommonRewardData> rewardList, System.Action ShowCallBack)
        {
            // Unlike the delayed overload, this one never merges the list and opens the window
            // immediately, handing ShowCallBack to the window under the "CallBack" key.
            if (rewardList == null || rewardList.Count == 0)
            {
                return;
            }

            Singleton< MMUIManager >.Instance.OpenWindow("CommonRewardPopup", MMUIHelper.Hash("RewardList", rewardList, "Title", Localization.Get("congratulation"), "CallBack", ShowCallBack));
        }

        /// <summary>
        /// Opens the pet drawing result with both a "CallBack" and a "Retry" action; the list is
        /// passed as given.
        /// </summary>
        public static void ShowPetDrawingPopUp(List<CommonRewardData> rewardList, System.Action ShowCallBack, System.Action RetryAction)
        {
            if (rewardList == null || rewardList.Count == 0)
            {
                return;
            }
            Singleton< MMUIManager >.Instance.OpenWindow("PetDrawingRewardPopup", MMUIHelper.Hash("RewardList", rewardList, "CallBack", ShowCallBack, "Retry", RetryAction));
        }

        /// <summary>
        /// This overload passes no "CallBack" entry; it passes the retry action and a "RewardType"
        /// string instead.
        /// </summary>
        public static void ShowPetDrawingPopUp(List<CommonRewardData> rewardList, System.Action RetryAction, string RewardType)
        {
            if (rewardList == null || rewardList.Count == 0)
            {
                return;
            }
            Singleton< MMUIManager >.Instance.OpenWindow("PetDrawingRewardPopup", MMUIHelper.Hash("RewardList", rewardList, "Retry", RetryAction, "RewardType", RewardType));
        }

        /// <summary>
        /// The string is shown either as the window title or as body content, chosen by isContent;
        /// the list is never merged here.
        /// </summary>
        public static void ShowCommonRewardPopup(List<CommonRewardData> rewardList, string content, bool isContent = false)
        {
            if (rewardList == null || rewardList.Count == 0)
            {
                return;
            }

            // With isContent false the string goes under "Title", taking the place of the
            // localized default title used by the other overloads.
            if (!isContent)
            {
                Singleton< MMUIManager >.Instance.OpenWindow("CommonRewardPopup", MMUIHelper.Hash("RewardList", rewardList, "Title", content));
            }
            else
            {
                Singleton<MMUIManager>.Instance.OpenWindow("CommonRewardPopup", MMUIHelper.Hash("RewardList", rewardList, "Content", content));
            }
        }

        /// <summary>
        /// Opens the source tips window for the given item; the ItemInfo is passed straight through
        /// without checks.
        /// </summary>
        public static void ShowPetSource(ItemInfo item)
        {
            Singleton< MMUIManager >.Instance.OpenWindow("SourceTipsPopup", MMUIHelper.Hash("ItemInfo", item));
        }

        /// <summary>
        /// Draws one weighted random reward. Each row of AllRandomDataList offers its reward type
        /// as a candidate, weighted by the column matching Type. The chosen type then decides how
        /// the amount or object is produced.
        /// </summary>
        public static CommonRewardData GetARandomReward(RandomType Type)
        {
            List<RandomObject> list = new List<RandomObject>();
            for (int i = 0; i < LocalData.Instance.AllRandomDataList.Count; i++)
            {
                RandomObject temp = new RandomObject();
                // The row's ThisRandomType becomes the candidate Id and is cast back to
                // CommonRewardType after the draw.
                temp.Id = LocalData.Instance.AllRandomDataList[i].ThisRandomType;
                switch (Type)
                {
                    case RandomType.GoldOnce:
                        temp.Weight = LocalData.Instance.AllRandomDataList[i].GoldOnce;
                        break;
                    case RandomType.GoldTence:
                        temp.Weight = LocalData.Instance.AllRandomDataList[i].GoldTence;
                        break;
                    case RandomType.SilverOnce:
                        temp.Weight = LocalData.Instance.AllRandomDataList[i].SilverOnce;
                        break;
                    case RandomType.SilverTence:
                        temp.Weight = LocalData.Instance.AllRandomDataList[i].SilverTence;
                        break;
                    // Store and any other type assign no weight, so each row keeps whatever Weight
                    // a new RandomObject starts with.
                    case RandomType.Store:
                        break;
                    default:
                        break;
                }

                // Rows with a weight of zero or less never enter the draw for this Type.
                if (temp.Weight > 0)
                {
                    list.Add(temp);
                }
            }

            // Asks RandomHelper for one pick from the weighted list and takes its Id.
            var Reward = (CommonRewardType)RandomHelper.GetRandomList(list, 1)[0].Id;


            switch (Reward)
            {
                case CommonRewardType.Diamond:
                    return new CommonRewardData(CommonRewardType.Diamond, EDRandomHelper.GetRandomDiamondReward());
                case CommonRewardType.Item:
                    return new CommonRewardData(CommonRewardType.Item, EDRandomHelper.GetrandomItem(Type), 1);
                case CommonRewardType.GeniusFrag:
                    return new CommonRewardData(CommonRewardType.GeniusFrag, EDRandomHelper.GetRandomGeniusFrag(Type), 1);
                case CommonRewardType.Genius:
                    return new CommonRewardData(CommonRewardType.Genius, Singleton<GeniusManager>.Instance.GetRandomGenius(), 1);
                case CommonRewardType.Gold:
                    int level = User.Me.CurHero.CurLevel;
                    // Gold scales with the current hero level: level 1 gives 5 + 700 + 1500 =
                    // 2205, and level 10 gives 500 + 7000 + 1500 = 9000.
                    int value = 5 * level * level + 700 * level + 1500;
                    return new CommonRewardData(CommonRewardType.Gold, value);
                // Any drawn type without its own case is logged by name and replaced by a fixed
                // Diamond reward of 1000.
                default:
                    Debug.Log(Reward.ToString());
                    return new CommonRewardData(CommonRewardType.Diamond, 1000);
            }
        }

        /// <summary>
        /// Applies each reward in list order with the same source; a null or empty list does
        /// nothing.
        /// </summary>
        public static void GetReward(List<CommonRewardData> theList, RewardSourceType rewardSource = RewardSourceType.Other)
        {
            if (theList == null || theList.Count == 0)
            {
                return;
            }

            foreach (var reward in theList)
            {
                RewardHelper.GetReward(reward, rewardSource);
            }
        }

        private static void AntiCheatEvent(bool isBefore, CommonRewardType type, int num)
        {
            string eventKey;
        }

        /// <summary>
        /// Applies one reward to the player's state according to its type. Value is the amount for
        /// currencies, fragments, items and jewels. Equip, Genius, Fashion, FashionReward and Pet
        /// grant one object and ignore Value.
        /// </summary>
        public static void GetReward(CommonRewardData data, RewardSourceType rewardSource = RewardSourceType.Other)
        {
            switch (data.RewardType)
            {
                case CommonRewardType.GeniusFrag:
                    AntiCheatEvent(true, data.RewardType, User.Me.CurHero.GeniusFragList[data.Genius.Id]);
                    // Adds Value fragments for the genius id on the current hero.
                    User.Me.CurHero.GainGeniusFrag(data.Genius.Id, data.Value);
                    AntiCheatEvent(false, data.RewardType, User.Me.CurHero.GeniusFragList[data.Genius.Id]);
                    break;

                // VipValue rewards change nothing here, and neither do types without a case.
                case CommonRewardType.VipValue:
                    break;
                case CommonRewardType.GuildGold:
                    AntiCheatEvent(true, data.RewardType, Singleton<GuildDataManager>.Instance.MyGuildGoldNumber);
                    Singleton<GuildDataManager>.Instance.MyGuildGoldNumber += data.Value;
                    AntiCheatEvent(false, data.RewardType, Singleton<GuildDataManager>.Instance.MyGuildGoldNumber);
                    break;
                case CommonRewardType.Item:
                    AntiCheatEvent(true, data.RewardType, Singleton<ItemManager>.Instance.GetItemNumById(data.Item.ID));
                    User.Me.CurHero.AddNewItem(data.Item, data.Value);
                    AntiCheatEvent(false, data.RewardType, Singleton<ItemManager>.Instance.GetItemNumById(data.Item.ID));
                    break;
                case CommonRewardType.Equip:
                    // The equip is placed in the bag through the forcing method with its flag set
                    // to true; Value is not used.
                    User.Me.CurHero.ForceAddEquipToBag(data.Equip, true);
                    break;
                case CommonRewardType.Diamond:
                    User.Me.CurHero.Diamond += data.Value;
                    break;
                case CommonRewardType.Gold:
                    User.Me.CurHero.Gold += data.Value;
                    break;
                case CommonRewardType.Honour:
                    AntiCheatEvent(true, data.RewardType, User.Me.CurHero.CurrentHonour);
                    // Honour raises both the spendable CurrentHonour and the cumulative
                    // TotalHonour by the same amount.
                    User.Me.CurHero.CurrentHonour += data.Value;
                    User.Me.CurHero.TotalHonour += data.Value;
                    AntiCheatEvent(false, data.RewardType, User.Me.CurHero.CurrentHonour);
                    break;
                case CommonRewardType.Melten:
                    AntiCheatEvent(true, data.RewardType, User.Me.CurHero.MeltValue);
                    User.Me.CurHero.MeltValue += data.Value;
                    AntiCheatEvent(false, data.RewardType, User.Me.CurHero.MeltValue);
                    break;
                case CommonRewardType.CourageEssence:
                    Singleton<WorldBossManager>.Instance.MyCourageEssenceNumber += data.Value;
                    break;

                // An already owned genius turns into ChangeFragNum fragments. A new one first
                // grants unlockNextLevelHonour fragments, read from a copy, and is then added as a
                // separate copy, so the hero never holds the reward's own GeniusInfo.
                case CommonRewardType.Genius:
                    if (User.Me.CurHero.ContainsGenius(data.Genius))
                    {
                        User.Me.CurHero.GainGeniusFrag(data.Genius.Id, data.Genius.ChangeFragNum);
                    }
                    else
                    {
                        GeniusInfo geniusToUnlock = data.Genius.GetCopy();
                        int fragFromNotUnlockedGenius = geniusToUnlock.unlockNextLevelHonour;
                        User.Me.CurHero.GainGeniusFrag(data.Genius.Id, fragFromNotUnlockedGenius);
                        User.Me.CurHero.GainNewGenius(data.Genius.GetCopy());
                    }
                    break;
                case CommonRewardType.Fashion:
                    User.Me.CurHero.AddNewFashionToBag(data.fashion.GetCopy());
                    break;
                case CommonRewardType.FashionReward:
                    // The fashion is looked up by the reward id and copied before it goes into the
                    // bag.
                    FashionInfo fashionById = Singleton<FashionManager>.Instance.GetFashionByRewardId(data.FashionReward.RewardId).GetCopy();
                    User.Me.CurHero.AddNewFashionToBag(fashionById);
                    break;
                case CommonRewardType.PetFrag:
                    AntiCheatEvent(true, data.RewardType, Singleton<PetManager>.Instance.GetPetFragNum(data.pet.PetID));
                    Singleton<PetManager>.Instance.AddPetFragNum(data.pet.PetID, data.Value);
                    AntiCheatEvent(false, data.RewardType, Singleton<PetManager>.Instance.GetPetFragNum(data.pet.PetID));
                    break;
                case CommonRewardType.Pet:
                    // Membership is tested on the manager's own PetInfo for this id, not on
                    // data.pet, so the check compares against the entry stored in AllPetList.
                    PetInfo petToUnlock = Singleton<PetManager>.Instance.AllPetList[data.pet.PetID];
                    if (Singleton<PetManager>.Instance.CurrentPetList.Contains(petToUnlock))
                    {
                        // An owned pet becomes ChangeFragNum fragments; an unowned one gets
                        // NextStarUnlockNum fragments and is then generated, in that order.
                        Singleton<PetManager>.Instance.AddPetFragNum(data.pet.PetID, data.pet.ChangeFragNum);
                    }
                    else
                    {
                        Singleton<PetManager>.Instance.AddPetFragNum(data.pet.PetID, data.pet.NextStarUnlockNum);
                        Singleton<PetManager>.Instance.GeneratePet(petToUnlock);
                    }
                    break;
                case CommonRewardType.Jewel:
                    AntiCheatEvent(true, data.RewardType, Singleton<JewelManager>.Instance.JewelsBag[data.jewel.Id]);
                    // The jewel is added to the bag and also counted separately by
                    // GameCountManager, each time with the same Value.
                    Singleton<JewelManager>.Instance.GainNewJewel(data.jewel, data.Value);

                    Singleton<GameCountManager>.Instance.AddJewel(data.jewel.Id, data.Value);
                    // 珠宝成就系统添加珠宝奖励，添加玩家获得珠宝列表中
                    AntiCheatEvent(false, data.RewardType, Singleton<JewelManager>.Instance.JewelsBag[data.jewel.Id]);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reports only the Diamond part of a reward list; other types are ignored here. Diamond
        /// values are summed, so Diamond 100, Gold 500 and Diamond 50 give 150. Nothing is sent
        /// when that sum is zero or below.
        /// </summary>
        public static void RewardFigureOut(string source, List<CommonRewardData> theList, IxviVexDataLog.ChangeType changeType)
        {
            if (theList == null || theList.Count == 0)
            {
                return;
            }

            int testGold = 0;
            foreach (var reward in theList)
            {
                if (reward.RewardType == CommonRewardType.Diamond)
                {
                    testGold = testGold + reward.Value;
                }
            }
            if (testGold > 0)
            {
                MonoSingleton<ServerManager>.Instance.UserBehavior(source, source + "获得了" + testGold.ToString() + "元宝");
                // The logged balance is whatever Diamond holds at call time, so calling this after
                // GetReward records the balance that includes the grant.
                IxviVexDataLog.LogMoney(IxviVexDataLog.MoneyType.Diamond, testGold, User.Me.CurHero.Diamond, changeType);
            }
        }

        /// <summary>
        /// Copies the array into a list entry by entry and reuses the list overload; a null array
        /// returns, and an empty one stops at the list overload's empty check.
        /// </summary>
        public static void RewardFigureOut(string source, IxviVexDataLog.ChangeType changeType, params CommonRewardData[] reward)
        {
            if (reward == null)
            {
                return;
            }

            var theList = new List<CommonRewardData>();
            for (int i = 0; i < reward.Length; i++)
            {
                theList.Add((reward[i]));
            }
            RewardFigureOut(source, theList, changeType);
        }

        // show lack of resources tips
        public static void ShowLack(UsedItemType thetype)
        {
            // Diamond shows a confirmation message whose button opens the purchase window and
            // returns early. Each other listed type adds one line to a short popup.
            List<string> messageList = new List<string>();
            switch (thetype)
            {
                case UsedItemType.Diamond:
                    // The purchase window opens only when the player presses the message's button.
                    System.Action norBtn = () => { Singleton< MMUIManager >.Instance.OpenWindow("EDPurchasePopup"); };
                    MessageHelper.ShowNormalMessage("元宝不足，是否前往购买？", norBtn);
                    return;
                case UsedItemType.Gold:
                    messageList.Add(Localization.Get("notEnoughGold"));
                    break;
                case UsedItemType.Friend:
                    messageList.Add(Localization.Get("notEnoughFriendBill"));
                    break;
                case UsedItemType.Fashion:
                    messageList.Add("七彩羽毛不足");
                    break;
                case UsedItemType.GuildGold:
                    messageList.Add("帮贡不足");
                    break;
                case UsedItemType.CourageEssence:
                    messageList.Add("魔魂徽章不足");
                    break;
                case UsedItemType.PetCoin:
                    messageList.Add("侍宠币不足");
                    break;
                // An unlisted type still reaches the OpenWindow call below, with an empty message
                // list.
                default:
                    break;
            }
            Singleton< MMUIManager >.Instance.OpenWindow("ShortPopUpWindow", MMUIHelper.Hash("MessageList", messageList));
        }


        // show the reward popup
        public static void ShowChooseReward(ItemInfo item)
        {
            // A jewel choice box lists every jewel whose level equals the box's UsedValue, one of
            // each, grouped by effect. The order of the groups is Strength, Agility, Intelligence,
            // then Spirit.
            if (item.ThisItemType == ItemType.JewelChooseBox)
            {
                var tempList = new List<CommonRewardData>();
                // UsedValue is truncated to an int and compared against each jewel's Level.
                var jewelLevelValue = (int)item.UsedValue;
                Dictionary<ObscuredInt, JewelBaseInfo> jewelListTemp = Singleton<JewelManager>.Instance.AllJewelList;
                // Four separate passes over the same dictionary fix the group order by effect
                // type, whatever order the dictionary yields.
                foreach (var temp in jewelListTemp)
                {
                    if (temp.Value.Level == jewelLevelValue && temp.Value.JewelEffectlType == JewelEffectType.Strength)
                    {
                        tempList.Add(new CommonRewardData(CommonRewardType.Jewel, temp.Value, 1));
                    }
                }
                foreach (var temp in jewelListTemp)
                {
                    if (temp.Value.Level == jewelLevelValue && temp.Value.JewelEffectlType == JewelEffectType.Agility)
                    {
                        tempList.Add(new CommonRewardData(CommonRewardType.Jewel, temp.Value, 1));
                    }
                }
                foreach (var temp in jewelListTemp)
                {
                    if (temp.Value.Level == jewelLevelValue && temp.Value.JewelEffectlType == JewelEffectType.Intelligence)
                    {
                        tempList.Add(new CommonRewardData(CommonRewardType.Jewel, temp.Value, 1));
                    }
                }
                foreach (var temp in jewelListTemp)
                {
                    if (temp.Value.Level == jewelLevelValue && temp.Value.JewelEffectlType == JewelEffectType.Spirit)
                    {
                        tempList.Add(new CommonRewardData(CommonRewardType.Jewel, temp.Value, 1));
                    }
                }

                Singleton< MMUIManager >.Instance.OpenWindow("ChooseRewardPopup", MMUIHelper.Hash("RewardList", tempList, "ItemInfo", item));
            }
            else if (item.ThisItemType == ItemType.ManyChooseBox)
            {
                // A multi-choice box takes its list from ChooseRewardDic, keyed by the truncated
                // UsedValue, and opens the many-choice window.
                var rewardList = Singleton<ItemManager>.Instance.ChooseRewardDic[(int)item.UsedValue];
                Singleton< MMUIManager >.Instance.OpenWindow("ChooseManyRewardPopup", MMUIHelper.Hash("RewardList", rewardList, "ItemInfo", item));
            }
            else
            {
                // Every other item type uses the same dictionary lookup but opens the
                // single-choice window.
                var rewardList = Singleton<ItemManager>.Instance.ChooseRewardDic[(int)item.UsedValue];
                Singleton< MMUIManager >.Instance.OpenWindow("ChooseRewardPopup", MMUIHelper.Hash("RewardList", rewardList, "ItemInfo", item));
            }
        }

        // add button event
        public static void AddButtonEvent(GameObject target, CommonRewardData reward)
        {
            // Makes a widget clickable so a click shows the tips for one reward. A missing
            // collider is sized from the UIWidget's width and height with zero depth, so the
            // target needs a UIWidget in that case.
            if (target.GetComponent<BoxCollider>() == null)
            {
                BoxCollider boll = target.AddComponent<BoxCollider>();
                boll.size = new Vector3(target.GetComponent<UIWidget>().width * 1, target.GetComponent<UIWidget>().height * 1f, 0f);
            }
            if (target.GetComponent<UIButton>() == null)
            {
                target.AddComponent<UIButton>();
            }
            UIButton btn = target.GetComponent<UIButton>();
            // Assigning onClick replaces any click handler set earlier through UIEventListener on
            // this object.
            UIEventListener.Get(target).onClick = (GameObject thebtn) => {
                RewardHelper.ShowCommonRewardTips(reward);
            };



        }

        /// <summary>
        /// Same collider and UIButton setup as the overload above, but no click handler is
        /// attached.
        /// </summary>
        public static void AddButtonEvent(GameObject target)
        {
            if (target.GetComponent<BoxCollider>() == null)
            {
                BoxCollider boll = target.AddComponent<BoxCollider>();
                boll.size = new Vector3(target.GetComponent<UIWidget>().width * 1, target.GetComponent<UIWidget>().height * 1f, 0f);
            }
            if (target.GetComponent<UIButton>() == null)
            {
                target.AddComponent<UIButton>();
            }
        }


        /// <summary>
        /// Does not instantiate anything. The passed object itself is reparented under target and
        /// given the local scale and position, then returned, so callers pass an instance they
        /// already created.
        /// </summary>
        public static GameObject AddPrefab(Transform target, GameObject prefab, Vector3 scale, Vector3 position)
        {
            prefab.transform.parent = target;
            prefab.transform.localScale = scale;
            prefab.transform.localPosition = position;
            return prefab;
        }

        /// <summary>
        /// Despite the name, this both checks and spends. On success the amount is deducted, logged
        /// and true is returned. When the balance is short it shows the lack message and returns
        /// false. A value equal to the balance succeeds and leaves zero.
        /// </summary>
        public static bool IsCostAvailable(UsedItemType type, ObscuredInt value, string itemName = "purchase", IxviVexDataLog.ConsumeChangeType changeType = IxviVexDataLog.ConsumeChangeType.Other)
        {
            bool isSucc = false;
            switch (type)
            {
                case UsedItemType.Diamond:
                    // GameCountManager's Diamond check runs before the balance is read.
                    Singleton<GameCountManager>.Instance.CheckDiamond();
                    if ((int)User.Me.CurHero.Diamond >= (int)value)
                    {
                        User.Me.CurHero.Diamond -= value;
                        isSucc = true;
                        // Diamond spends are also reported to analytics and to the server, using
                        // itemName as the label; the other currencies only log the consume.
                        DataAnalysisManager.SharedInstance.OnPurchase(itemName, value);

                        MonoSingleton<ServerManager>.Instance.UserBehavior(itemName, itemName + value.ToString());
                        IxviVexDataLog.LogConsumeMoney(IxviVexDataLog.MoneyType.Diamond, value, User.Me.CurHero.Diamond, changeType);
                    }
                    else
                    {
                        isSucc = false;
                        ShowLack(type);
                    }
                    break;
                case UsedItemType.Gold:
                    // Gold is compared as a float against the int value, and the remaining Gold is
                    // logged as an int.
                    if ((float)User.Me.CurHero.Gold >= (int)value)
                    {
                        isSucc = true;
                        User.Me.CurHero.Gold -= (int)value;

                        IxviVexDataLog.LogConsumeMoney(IxviVexDataLog.MoneyType.Gold, value, (int)(float)User.Me.CurHero.Gold, changeType);
                    }
                    else
                    {
                        isSucc = false;
                        ShowLack(type);
                    }
                    break;
                case UsedItemType.Friend:
                    if ((int)User.Me.CurHero.FriendCoin >= (int)value)
                    {
                        isSucc = true;
                        User.Me.CurHero.FriendCoin -= value;

                        IxviVexDataLog.LogConsumeMoney(IxviVexDataLog.MoneyType.FriendCoin, value, User.Me.CurHero.FriendCoin, changeType);
                    }
                    else
                    {
                        ShowLack(type);
                    }
                    break;
                case UsedItemType.GuildGold:
                    if ((int)Singleton< GuildDataManager >.Instance.MyGuildGoldNumber >= (int)value)
                    {
                        isSucc = true;
                        Singleton<GuildDataManager>.Instance.MyGuildGoldNumber -= value;

                        IxviVexDataLog.LogConsumeMoney(IxviVexDataLog.MoneyType.GuildCoin, value, Singleton<GuildDataManager>.Instance.MyGuildGoldNumber, changeType);
                    }
                    else
                    {
                        ShowLack(type);
                    }
                    break;
                case UsedItemType.CourageEssence:
                    if ((int)Singleton< WorldBossManager >.Instance.MyCourageEssenceNumber >= (int)value)
                    {
                        isSucc = true;
                        Singleton<WorldBossManager>.Instance.MyCourageEssenceNumber -= value;

                        IxviVexDataLog.LogConsumeMoney(IxviVexDataLog.MoneyType.CourageEssence, value, Singleton<WorldBossManager>.Instance.MyCourageEssenceNumber, changeType);
                    }
                    else
                    {
                        ShowLack(type);
                    }

                    break;
                case UsedItemType.Fashion:
                    // This cost is paid in the hero's stock of the item stored at key 1 of
                    // AllItemDic, and it is spent through UseItem with the same id.
                    if ((int)User.Me.CurHero.ItemInfoList[Singleton<ItemManager>.Instance.AllItemDic[1]] >= (int)value)
                    {
                        isSucc = true;
                        Singleton<ItemManager>.Instance.UseItem(1, value);
                    }
                    else
                    {
                        ShowLack(type);
                    }
                    break;
                case UsedItemType.PetCoin:
                    // This cost is paid in the item stored at key 22 of AllItemDic, read and spent
                    // the same way as the case above.
                    if ((int)User.Me.CurHero.ItemInfoList[Singleton<ItemManager>.Instance.AllItemDic[22]] >= (int)value)
                    {
                        isSucc = true;
                        Singleton<ItemManager>.Instance.UseItem(22, value);
                    }
                    else
                    {
                        ShowLack(type);
                    }
                    break;
                // Unlisted types return false without deducting anything or showing a message.
                default:
                    break;
            }

            return isSucc;
        }

        public static void ShowCommonRewardTips(CommonRewardData reward)
        {
            // The tips window opens only if it is not already open, so repeated clicks do not
            // stack windows or replace the shown reward.
            if (!Singleton< MMUIManager >.Instance.IsWindowOpen("EDCommonTipsPopup"))
            {
                Singleton< MMUIManager >.Instance.OpenWindow("EDCommonTipsPopup", MMUIHelper.Hash("ThisReward", reward));
            }
        }

        /// <summary>
        /// 根据奖励类型获取奖励
        /// </summary>
        /// <param name="type">Type.</param>
        /// <param name="RewardID">Reward I.</param>
        /// <param name="value">Value.</param>
        public static CommonRewardData GetCommonReward(CommonRewardType type, int RewardID, int value)
        {
            // Builds a reward entry from a type, a table id and an amount. Currency types ignore
            // RewardID. Object types resolve it through their manager. Unlisted types return null,
            // which callers must check.
            switch (type)
            {
                // These types carry only an amount, so RewardID is not read.
                case CommonRewardType.Gold:
                case CommonRewardType.Diamond:
                case CommonRewardType.Honour:
                case CommonRewardType.Melten:
                case CommonRewardType.GuildGold:
                case CommonRewardType.VipValue:
                case CommonRewardType.CourageEssence:
                    var reward1 = new CommonRewardData(type, value);
                    return reward1;
                case CommonRewardType.GeniusFrag:
                case CommonRewardType.Genius:
                    // Genius and GeniusFrag both get a copy of the table genius together with
                    // value.
                    var reward2 = new CommonRewardData(type, Singleton<GeniusManager>.Instance.GetGeniusInfoById(RewardID).GetCopy(), value);
                    return reward2;
                case CommonRewardType.Item:
                    // Item rewards hold the ItemManager's own entry, not a copy.
                    var reward3 = new CommonRewardData(type, Singleton<ItemManager>.Instance.AllItemDic[RewardID], value);
                    return reward3;
                case CommonRewardType.Pet:
                    // A whole pet always has a count of 1, whatever value is passed, and it keeps
                    // the manager's entry; PetFrag below copies it instead.
                    var reward4 = new CommonRewardData(type, Singleton<PetManager>.Instance.AllPetList[RewardID], 1);
                    return reward4;
                case CommonRewardType.PetFrag:
                    var reward5 = new CommonRewardData(type, Singleton<PetManager>.Instance.AllPetList[RewardID].GetCopy(), value);
                    return reward5;
                case CommonRewardType.Fashion:
                    // Fashion is found by matching RewardId rather than by index, and the first
                    // match is copied; value is not used.
                    var fashion = Singleton<FashionManager>.Instance.FashionInfoList.Find(delegate (FashionInfo t)
                    {
                        return t.RewardId == RewardID;
                    });
                    var reward6 = new CommonRewardData(type, fashion.GetCopy());
                    return reward6;
                case CommonRewardType.FashionReward:
                    var reward7 = new CommonRewardData(type, new FashionRewardClass(RewardID));
                    return reward7;
                case CommonRewardType.Jewel:
                    // Jewel rewards are built from the raw id and value.
                    return new CommonRewardData(type, RewardID, value);
                default:
                    return null;
            }

        }

        /// <summary>
        /// 显示关卡宝箱信息
        /// </summary>
        /// <param name="chest">Chest.</param>
        public static void ShowStageChest(EDStageChestInfo chest)
        {
            // While a Spine animation is open the chest window is queued through SpineManager;
            // otherwise it opens immediately.
            if (Singleton<SpineManager>.Instance.IsSpineOpen)
            {
                Singleton<SpineManager>.Instance.AddSpineQueue(() => {  
                    Singleton< MMUIManager >.Instance.OpenWindow("GeniusChestPopup", MMUIHelper.Hash("StageChest", chest));
                });
            }
            else
            {
                Singleton< MMUIManager >.Instance.OpenWindow("GeniusChestPopup", MMUIHelper.Hash("StageChest", chest));
            }

        }

        /// <summary>
        /// Opens the pet egg window with the rewards and a type key, queued behind an open Spine
        /// animation in the same way as ShowStageChest.
        /// </summary>
        public static void ShowPetChest(List<CommonRewardData> RewardList, string key)
        {
            if (Singleton<SpineManager>.Instance.IsSpineOpen)
            {
                Singleton<SpineManager>.Instance.AddSpineQueue(() =>
                {
                    Singleton< MMUIManager >.Instance.OpenWindow("PetEggPopup", MMUIHelper.Hash("RewardList", RewardList, "Type", key));
                });
            }
            else
            {
                Singleton< MMUIManager >.Instance.OpenWindow("PetEggPopup", MMUIHelper.Hash("RewardList", RewardList, "Type", key));
            }

        }

    }
}
