/*
 * Fills one row of a world-boss rank reward list and lets the player tap either reward to see its
 * details. Awake caches the row's child objects by name and attaches click handlers to the two
 * reward frames. Init then stores the reward record, writes the rank text and toggles an
 * alternating background. For each of the two slots, it picks which icon object to show, its
 * sprite and the frame sprite from the reward's type string. The click handlers read the same
 * stored record and turn that type string into a CommonRewardData for RewardHelper's tip, so Init
 * must run before either frame is clicked.
 */
using IxdeZo.Data;
using FensaVel;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// Marks the class for xLua hotfix injection in stateless mode.
    /// </summary>
    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public class WorldBossRankPrizeLineUI : MonoBehaviour
    {
        /// <summary>
        /// Shows the record's Rank text as given.
        /// </summary>
        private GameObject insLabel;
        /// <summary>
        /// Each slot has three icon objects: a generic one for currency-like types, one for items
        /// and one for jewels.
        /// </summary>
        private GameObject prize1Icon;
        private GameObject jewel1Icon;
        private GameObject item1Icon;
        private GameObject prize1K;
        private GameObject prize1Label;
        /// <summary>
        /// The second slot mirrors the first with its own set of objects.
        /// </summary>
        private GameObject prize2Icon;
        private GameObject jewel2Icon;
        private GameObject item2Icon;
        private GameObject prize2K;
        private GameObject prize2Label;
        /// <summary>
        /// Row background, shown only on odd row indices.
        /// </summary>
        private GameObject bg;

        /// <summary>
        /// Set only by Init and read by both click handlers; it stays null until Init runs.
        /// </summary>
        private WorldBossRankRewardData thisReward;


        private void Awake()
        {
            this.LoadContent();
        }

        private void LoadContent()
        {
            this.insLabel = MMUIHelper.FindDeepChild(base.gameObject, "insLabel").gameObject;
            this.prize1Icon = MMUIHelper.FindDeepChild(base.gameObject, "prize1Icon").gameObject;
            this.jewel1Icon = MMUIHelper.FindDeepChild(base.gameObject, "jewel1Icon").gameObject;
            this.item1Icon = MMUIHelper.FindDeepChild(base.gameObject, "item1Icon").gameObject;
            this.prize1K = MMUIHelper.FindDeepChild(base.gameObject, "prize1K").gameObject;
            this.prize1Label = MMUIHelper.FindDeepChild(base.gameObject, "prize1Label").gameObject;
            this.prize2Icon = MMUIHelper.FindDeepChild(base.gameObject, "prize2Icon").gameObject;
            this.jewel2Icon = MMUIHelper.FindDeepChild(base.gameObject, "jewel2Icon").gameObject;
            this.item2Icon = MMUIHelper.FindDeepChild(base.gameObject, "item2Icon").gameObject;
            this.prize2K = MMUIHelper.FindDeepChild(base.gameObject, "prize2K").gameObject;
            this.prize2Label = MMUIHelper.FindDeepChild(base.gameObject, "prize2Label").gameObject;
            this.bg = MMUIHelper.FindDeepChild(base.gameObject, "bg").gameObject;       

            // The handlers go on the frame objects, so tapping a slot's frame opens that slot's
            // tip.
            UIEventListener.Get(prize1K).onClick = ShowPrize1;
            UIEventListener.Get(prize2K).onClick = ShowPrize2;
        }

        /// <summary>
        /// Builds the tip data for slot 1 from RewardType1 and RewardNum1. Item and jewel rewards
        /// also look up their definition by RewardID1, the same lookups Init uses for their
        /// sprites.
        /// </summary>
        private void ShowPrize1(GameObject button)
        {
            // This value is kept when RewardType1 matches none of the cases below, so such a slot
            // shows a gold tip of 100 whatever the record says.
            CommonRewardData data = new CommonRewardData(CommonRewardType.Gold, 100);
            switch (thisReward.RewardType1)
            {
                case "gold":
                    data = new CommonRewardData(CommonRewardType.Gold, thisReward.RewardNum1);
                    break;
                case "diamond":
                    data = new CommonRewardData(CommonRewardType.Diamond, thisReward.RewardNum1);
                    break;
                case "guildGold":
                    data = new CommonRewardData(CommonRewardType.GuildGold, thisReward.RewardNum1);
                    break;
                // The type string is spelled "honor" while the enum member is Honour; the case
                // matches the string as spelled.
                case "honor":
                    data = new CommonRewardData(CommonRewardType.Honour, thisReward.RewardNum1);
                    break;
                case "item":
                    data = new CommonRewardData(CommonRewardType.Item, ItemManager.Instance.AllItemDic[thisReward.RewardID1], thisReward.RewardNum1);
                    break;
                case "jewel":
                    data = new CommonRewardData(CommonRewardType.Jewel, JewelManager.Instance.AllJewelList[thisReward.RewardID1], thisReward.RewardNum1);
                    break;
                case "courageEssence":
                    data = new CommonRewardData(CommonRewardType.CourageEssence, thisReward.RewardNum1);
                    break;
            }
            RewardHelper.ShowCommonRewardTips(data);
        }

        /// <summary>
        /// Same mapping as ShowPrize1, applied to RewardType2, RewardNum2 and RewardID2. A change
        /// to the reward types has to be made in both handlers and in both switches of Init.
        /// </summary>
        private void ShowPrize2(GameObject button)
        {
            // As in ShowPrize1, an unmatched type falls back to a tip of 100 gold.
            CommonRewardData data = new CommonRewardData(CommonRewardType.Gold, 100);
            switch (thisReward.RewardType2)
            {
                case "gold":
                    data = new CommonRewardData(CommonRewardType.Gold, thisReward.RewardNum2);
                    break;
                case "diamond":
                    data = new CommonRewardData(CommonRewardType.Diamond, thisReward.RewardNum2);
                    break;
                case "guildGold":
                    data = new CommonRewardData(CommonRewardType.GuildGold, thisReward.RewardNum2);
                    break;
                case "honor":
                    data = new CommonRewardData(CommonRewardType.Honour, thisReward.RewardNum2);
                    break;
                case "item":
                    data = new CommonRewardData(CommonRewardType.Item, ItemManager.Instance.AllItemDic[thisReward.RewardID2], thisReward.RewardNum2);
                    break;
                case "jewel":
                    data = new CommonRewardData(CommonRewardType.Jewel, JewelManager.Instance.AllJewelList[thisReward.RewardID2], thisReward.RewardNum2);
                    break;
                case "courageEssence":
                    data = new CommonRewardData(CommonRewardType.CourageEssence, thisReward.RewardNum2);
                    break;
            }
            RewardHelper.ShowCommonRewardTips(data);
        }

        /// <summary>
        /// i is the row's position in the list and only affects the background. data becomes the
        /// stored record for later clicks.
        /// </summary>
        public void Init(WorldBossRankRewardData data, int i)
        {
            // Stored first so that the click handlers and the lookups below, which go through
            // thisReward, see this record.
            thisReward = data;
            insLabel.GetComponent<UILabel>().text = data.Rank;
            // Hidden first and then shown for odd i. For example, rows 0 and 2 stay plain while
            // rows 1 and 3 get the background. In C#, a negative odd i gives -1 for i % 2, so
            // those rows stay hidden.
            bg.SetActive(false);
            if (i % 2 == 1)
            {
                bg.SetActive(true);
            }
            // Exactly one of the three icon objects is left active per case; unknown types match
            // no case, so the previous icons and frame remain from the row's last use.
            switch (data.RewardType1)
            {
                // The currency-like types all use prize1Icon and differ only in the fixed icon
                // sprite and frame sprite set here.
                case "gold":
                    prize1Icon.SetActive(true);
                    item1Icon.SetActive(false);
                    jewel1Icon.SetActive(false);
                    prize1Icon.GetComponent<UISprite>().spriteName ="ding_5_1";
                    prize1K.GetComponent<UISprite>().spriteName = "kuang_5";
                    break;
                case "diamond":
                    prize1Icon.SetActive(true);
                    item1Icon.SetActive(false);
                    jewel1Icon.SetActive(false);
                    prize1Icon.GetComponent<UISprite>().spriteName = "ding_5_2";
                    prize1K.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                case "guildGold":
                    prize1Icon.SetActive(true);
                    item1Icon.SetActive(false);
                    jewel1Icon.SetActive(false);
                    prize1Icon.GetComponent<UISprite>().spriteName = "ding_5_15";
                    prize1K.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                case "honor":
                    prize1Icon.SetActive(true);
                    item1Icon.SetActive(false);
                    jewel1Icon.SetActive(false);
                    prize1Icon.GetComponent<UISprite>().spriteName = "ding_5_3";
                    prize1K.GetComponent<UISprite>().spriteName = "kuang_4";
                    break;
                case "item":
                    prize1Icon.SetActive(false);
                    item1Icon.SetActive(true);
                    jewel1Icon.SetActive(false);
                    // For items, both the icon and the frame come from the definition found in
                    // AllItemDic under RewardID1, so that ID must be present there.
                    item1Icon.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemSpriteName(ItemManager.Instance.AllItemDic[thisReward.RewardID1]);
                    prize1K.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemFrameSpriteName(ItemManager.Instance.AllItemDic[thisReward.RewardID1]);
                    break;
                case "jewel":
                    prize1Icon.SetActive(false);
                    item1Icon.SetActive(false);
                    jewel1Icon.SetActive(true);
                    // For jewels, both the icon and the frame come from the entry at RewardID1 in
                    // AllJewelList.
                    jewel1Icon.GetComponent<UISprite>().spriteName = JewelUIUtil.GetJewelSpriteName(JewelManager.Instance.AllJewelList[thisReward.RewardID1]);
                    prize1K.GetComponent<UISprite>().spriteName = JewelUIUtil.GetJewelFrameName(JewelManager.Instance.AllJewelList[thisReward.RewardID1]);
                    break;
                case "courageEssence":
                    prize1Icon.SetActive(true);
                    item1Icon.SetActive(false);
                    jewel1Icon.SetActive(false);
                    prize1Icon.GetComponent<UISprite>().spriteName = "ding_5_21";
                    prize1K.GetComponent<UISprite>().spriteName = "kuang_5";
                    break;
            }
            // The count is written for every type, known or not; for example, RewardNum1 = 500
            // gives "x500".
            prize1Label.GetComponent<UILabel>().text ="x"+ data.RewardNum1.ToString();

            // The second slot follows the same rules with its own objects and RewardType2, so the
            // two switches need to stay in step when a type is added.
            switch (data.RewardType2)
            {
                case "gold":
                    prize2Icon.SetActive(true);
                    item2Icon.SetActive(false);
                    jewel2Icon.SetActive(false);
                    prize2Icon.GetComponent<UISprite>().spriteName = "ding_5_1";
                    prize2K.GetComponent<UISprite>().spriteName = "kuang_5";
                    break;
                case "diamond":
                    prize2Icon.SetActive(true);
                    item2Icon.SetActive(false);
                    jewel2Icon.SetActive(false);
                    prize2Icon.GetComponent<UISprite>().spriteName = "ding_5_2";
                    prize2K.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                case "guildGold":
                    prize2Icon.SetActive(true);
                    item2Icon.SetActive(false);
                    jewel2Icon.SetActive(false);
                    prize2Icon.GetComponent<UISprite>().spriteName = "ding_5_15";
                    prize2K.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                case "honor":
                    prize2Icon.SetActive(true);
                    item2Icon.SetActive(false);
                    jewel2Icon.SetActive(false);
                    prize2Icon.GetComponent<UISprite>().spriteName = "ding_5_3";
                    prize2K.GetComponent<UISprite>().spriteName = "kuang_4";
                    break;
                case "item":
                    prize2Icon.SetActive(false);
                    item2Icon.SetActive(true);
                    jewel2Icon.SetActive(false);
                    // The second slot looks its item up by RewardID2.
                    item2Icon.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemSpriteName(ItemManager.Instance.AllItemDic[thisReward.RewardID2]);
                    prize2K.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemFrameSpriteName(ItemManager.Instance.AllItemDic[thisReward.RewardID2]);
                    break;
                case "jewel":
                    prize2Icon.SetActive(false);
                    item2Icon.SetActive(false);
                    jewel2Icon.SetActive(true);
                    // The second slot looks its jewel up by RewardID2 in AllJewelList.
                    jewel2Icon.GetComponent<UISprite>().spriteName = JewelUIUtil.GetJewelSpriteName(JewelManager.Instance.AllJewelList[thisReward.RewardID2]);
                    prize2K.GetComponent<UISprite>().spriteName = JewelUIUtil.GetJewelFrameName(JewelManager.Instance.AllJewelList[thisReward.RewardID2]);
                    break;
                case "courageEssence":
                    prize2Icon.SetActive(true);
                    item2Icon.SetActive(false);
                    jewel2Icon.SetActive(false);
                    prize2Icon.GetComponent<UISprite>().spriteName = "ding_5_21";
                    prize2K.GetComponent<UISprite>().spriteName = "kuang_5";
                    break;
            }
            // As for slot 1; for example, RewardNum2 = 20 gives "x20".
            prize2Label.GetComponent<UILabel>().text = "x" + data.RewardNum2.ToString();
        }
    }
}
