/*
 * Shows one row of a guild boss rank reward list: a rank label and two reward slots, each of which
 * opens a reward tip when its frame is tapped. Awake finds the child objects by name and hooks the
 * two frame clicks. Init then stores the row's reward record, which the click handlers read again
 * later, so both show the same data. Each slot is driven by a type string. Known types choose
 * which of three icon objects is visible and which sprites the icon and frame use. Item and jewel
 * types get their sprites from the item and jewel managers by reward ID.
 */
using System.Security.Permissions;
using System.Xml.Serialization;
using XLua;
using CodeStage.AntiCheat.ObscuredTypes;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    [Hotfix(HotfixFlag.Stateless)]
    [LuaCallCSharp(GenFlag.No)]
    public class GuildBossRankPrizeLine : MonoBehaviour
    {
        /// <summary>
        /// Filled once in LoadContent. Each slot has a generic icon for currency rewards, an item
        /// icon, a jewel icon, a frame that takes clicks and an amount label.
        /// </summary>
        private GameObject insLabel;
        private GameObject prize1Icon;
        private GameObject jewel1Icon;
        private GameObject item1Icon;
        private GameObject prize1K;
        private GameObject prize1Label;
        private GameObject prize2Icon;
        private GameObject jewel2Icon;
        private GameObject item2Icon;
        private GameObject prize2K;
        private GameObject prize2Label;
        /// <summary>
        /// Shown only on odd-numbered rows by Init.
        /// </summary>
        private GameObject bg;

        /// <summary>
        /// Set by Init and read by ShowPrize1 and ShowPrize2, so Init must run before either frame
        /// can be clicked.
        /// </summary>
        private IxdeZo.Data.GuildBossRankRewardData thisReward;

        /// <summary>
        /// Init writes through the fields set here, so this lookup has to happen before Init is
        /// called.
        /// </summary>
        private void Awake()
        {
            this.LoadContent();
        }

        private void LoadContent()
        {
            // Each lookup needs a descendant with exactly this name under the row object. Renaming
            // a child in the prefab means changing the matching string here.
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

            // Only the two frames get click handlers. The same frame serves whichever of its
            // slot's three icons is active.
            UIEventListener.Get(this.prize1K).onClick = ShowPrize1;
            UIEventListener.Get(this.prize2K).onClick = ShowPrize2;
        }

        /// <summary>
        /// Turns slot 1's type, amount and ID into a CommonRewardData and shows it as a tip. The
        /// string "honor" maps to CommonRewardType.Honour. For example, type "honor" with
        /// RewardNum1 = 50 gives a Honour reward of 50.
        /// </summary>
        private void ShowPrize1(GameObject button)
        {
            // This Gold 100 value is what the tip shows when RewardType1 matches none of the cases
            // below.
            IxdeZo.Data.CommonRewardData data = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Gold, 100);
            switch(this.thisReward.RewardType1)
            {
                case "diamond":
                    data = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Diamond, this.thisReward.RewardNum1);
                    break;
                case "guildGold":
                    data = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.GuildGold, this.thisReward.RewardNum1);
                    break;
                case "gold":
                    data = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Gold, this.thisReward.RewardNum1);
                    break;
                case "honor":
                    data = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Honour, this.thisReward.RewardNum1);
                    break;
                case "item":
                    // Item and jewel rewards pass the looked-up object as well as the amount. The
                    // currency cases pass only the amount.
                    data = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Item, Singleton<IxdeZo.Data.ItemManager>.Instance.AllItemDic[this.thisReward.RewardID1], this.thisReward.RewardNum1);
                    break;
                case "jewel":
                    // The ID is cast to ObscuredInt for the jewel lookup, the same way Init does
                    // it, so the tip and the icon resolve the same jewel.
                    data = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Jewel, Singleton<IxdeZo.Data.JewelManager>.Instance.AllJewelList[(ObscuredInt)this.thisReward.RewardID1], this.thisReward.RewardNum1);
                    break;
                default:
                    break;
            }
            IxdeZo.Data.RewardHelper.ShowCommonRewardTips(data);
        }

        /// <summary>
        /// Mirrors ShowPrize1 for slot 2. A change to the type mapping has to be made in both
        /// handlers and in both switches of Init.
        /// </summary>
        private void ShowPrize2(GameObject button)
        {
            IxdeZo.Data.CommonRewardData data = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Gold, 100);
            switch (this.thisReward.RewardType2)
            {
                case "diamond":
                    data = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Diamond, this.thisReward.RewardNum2);
                    break;
                case "guildGold":
                    data = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.GuildGold, this.thisReward.RewardNum2);
                    break;
                case "gold":
                    data = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Gold, this.thisReward.RewardNum2);
                    break;
                case "honor":
                    data = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Honour, this.thisReward.RewardNum2);
                    break;
                case "item":
                    data = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Item, Singleton<IxdeZo.Data.ItemManager>.Instance.AllItemDic[this.thisReward.RewardID2], this.thisReward.RewardNum2);
                    break;
                case "jewel":
                    data = new IxdeZo.Data.CommonRewardData(IxdeZo.Data.CommonRewardType.Jewel, Singleton<IxdeZo.Data.JewelManager>.Instance.AllJewelList[(ObscuredInt)this.thisReward.RewardID2], this.thisReward.RewardNum2);
                    break;
                default:
                    break;
            }

            IxdeZo.Data.RewardHelper.ShowCommonRewardTips(data);
        }

        /// <summary>
        /// i is the row's position and picks the background. For example, i = 0 leaves bg hidden
        /// and i = 3 shows it. bg is switched off first so a reused row does not keep an earlier
        /// background.
        /// </summary>
        public void Init(IxdeZo.Data.GuildBossRankRewardData data, int i)
        {
            this.thisReward = data;
            // Rank is assigned to the label as it is, so it must already be display text.
            this.insLabel.GetComponent<UILabel>().text = data.Rank;
            this.bg.SetActive(false);
            if( i%2 == 1)
                this.bg.SetActive(true);

            // Exactly one of the three icon objects is left active per known type. An unknown
            // type changes nothing, so whatever icon state was there before stays.
            switch (data.RewardType1)
            {
                // The four currency types share prizeIcon and use fixed sprite names. diamond and
                // guildGold also share the same frame sprite.
                case "gold":
                    this.prize1Icon.SetActive(true);
                    this.item1Icon.SetActive(false);
                    this.jewel1Icon.SetActive(false);
                    this.prize1Icon.GetComponent<UISprite>().spriteName = "ding_5_1";
                    this.prize1K.GetComponent<UISprite>().spriteName = "kuang_5";
                    break;
                case "diamond":
                    this.prize1Icon.SetActive(true);
                    this.item1Icon.SetActive(false);
                    this.jewel1Icon.SetActive(false);
                    this.prize1Icon.GetComponent<UISprite>().spriteName = "ding_5_2";
                    this.prize1K.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                case "guildGold":
                    this.prize1Icon.SetActive(true);
                    this.item1Icon.SetActive(false);
                    this.jewel1Icon.SetActive(false);
                    this.prize1Icon.GetComponent<UISprite>().spriteName = "ding_5_15";
                    this.prize1K.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                case "honor":
                    this.prize1Icon.SetActive(true);
                    this.item1Icon.SetActive(false);
                    this.jewel1Icon.SetActive(false);
                    this.prize1Icon.GetComponent<UISprite>().spriteName = "ding_5_3";
                    this.prize1K.GetComponent<UISprite>().spriteName = "kuang_4";
                    break;
                case "item":
                    this.prize1Icon.SetActive(false);
                    this.item1Icon.SetActive(true);
                    this.jewel1Icon.SetActive(false);
                    // The item's icon sprite and its frame sprite both come from ItemUIUtil, using
                    // the same item looked up by RewardID1.
                    this.item1Icon.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemSpriteName(Singleton<IxdeZo.Data.ItemManager>.Instance.AllItemDic[this.thisReward.RewardID1]);
                    this.prize1K.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemFrameSpriteName(Singleton<IxdeZo.Data.ItemManager>.Instance.AllItemDic[this.thisReward.RewardID1]);
                    break;
                case "jewel":
                    this.prize1Icon.SetActive(false);
                    this.item1Icon.SetActive(false);
                    this.jewel1Icon.SetActive(true);
                    this.jewel1Icon.GetComponent<UISprite>().spriteName = JewelUIUtil.GetJewelSpriteName(Singleton<IxdeZo.Data.JewelManager>.Instance.AllJewelList[(ObscuredInt)this.thisReward.RewardID1]);
                    this.prize1K.GetComponent<UISprite>().spriteName = JewelUIUtil.GetJewelFrameName(Singleton<IxdeZo.Data.JewelManager>.Instance.AllJewelList[(ObscuredInt)this.thisReward.RewardID1]);
                    break;
                default:
                    break;
            }
            // The amount label is written for every type, including unknown ones. For example,
            // RewardNum1 = 20 shows "x20".
            this.prize1Label.GetComponent<UILabel>().text = ("x" + data.RewardNum1.ToString());

            // The type cases here must stay in line with ShowPrize2, or the icon and the tip would
            // describe different rewards.
            switch (data.RewardType2)
            {
                case "gold":
                    this.prize2Icon.SetActive(true);
                    this.item2Icon.SetActive(false);
                    this.jewel2Icon.SetActive(false);
                    this.prize2Icon.GetComponent<UISprite>().spriteName = "ding_5_1";
                    this.prize2K.GetComponent<UISprite>().spriteName = "kuang_5";
                    break;
                case "diamond":
                    this.prize2Icon.SetActive(true);
                    this.item2Icon.SetActive(false);
                    this.jewel2Icon.SetActive(false);
                    this.prize2Icon.GetComponent<UISprite>().spriteName = "ding_5_2";
                    this.prize2K.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                case "guildGold":
                    this.prize2Icon.SetActive(true);
                    this.item2Icon.SetActive(false);
                    this.jewel2Icon.SetActive(false);
                    this.prize2Icon.GetComponent<UISprite>().spriteName = "ding_5_15";
                    this.prize2K.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                case "honor":
                    this.prize2Icon.SetActive(true);
                    this.item2Icon.SetActive(false);
                    this.jewel2Icon.SetActive(false);
                    this.prize2Icon.GetComponent<UISprite>().spriteName = "ding_5_3";
                    this.prize2K.GetComponent<UISprite>().spriteName = "kuang_4";
                    break;
                case "item":
                    this.prize2Icon.SetActive(false);
                    this.item2Icon.SetActive(true);
                    this.jewel2Icon.SetActive(false);
                    this.item2Icon.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemSpriteName(Singleton<IxdeZo.Data.ItemManager>.Instance.AllItemDic[this.thisReward.RewardID2]);
                    this.prize2K.GetComponent<UISprite>().spriteName = ItemUIUtil.GetItemFrameSpriteName(Singleton<IxdeZo.Data.ItemManager>.Instance.AllItemDic[this.thisReward.RewardID2]);
                    break;
                case "jewel":
                    this.prize2Icon.SetActive(false);
                    this.item2Icon.SetActive(false);
                    this.jewel2Icon.SetActive(true);
                    this.jewel2Icon.GetComponent<UISprite>().spriteName = JewelUIUtil.GetJewelSpriteName(Singleton<IxdeZo.Data.JewelManager>.Instance.AllJewelList[(ObscuredInt)this.thisReward.RewardID2]);
                    this.prize2K.GetComponent<UISprite>().spriteName = JewelUIUtil.GetJewelFrameName(Singleton<IxdeZo.Data.JewelManager>.Instance.AllJewelList[(ObscuredInt)this.thisReward.RewardID2]);
                    break;
                default:
                    break;
            }
            // Written after the switch, so slot 2 always shows its amount whatever the type.
            this.prize2Label.GetComponent<UILabel>().text = ("x" + data.RewardNum2.ToString());

        }

    }
}
