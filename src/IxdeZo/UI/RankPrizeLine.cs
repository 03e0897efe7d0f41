/*
 * Fills one row of a rank-prize table and opens a reward tip when either of its two prize frames
 * is clicked. It also defines the record and model behind each row. RankPrizeData holds the fields
 * as loaded, with types kept as strings, and RankPrizeInfo parses those strings into enums.
 * RankPrizeLine displays one RankPrizeInfo. Awake looks up the child widgets and wires the click
 * handlers, and Init must then be called before any click, because both click handlers read the
 * prize that Init stores.
 */
using System;
using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI
{
    public class RankPrizeLine : MonoBehaviour
    {
        #region 数据成员

        private GameObject insLabel;
        private GameObject prize1Icon;
        private GameObject prize1K;
        private GameObject prize1Label;
        private GameObject prize2Icon;
        private GameObject prize2K;
        private GameObject prize2Label;
        private GameObject bg;
        /// <summary>
        /// Set by Init and read by ShowPrize1 and ShowPrize2 when a prize frame is clicked.
        /// </summary>
        private RankPrizeInfo prize;
        #endregion

        #region 系统函数

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            insLabel = this.gameObject.FindDeepChild("insLabel").gameObject;
            prize1Icon = this.gameObject.FindDeepChild("prize1Icon").gameObject;
            prize1K = this.gameObject.FindDeepChild("prize1K").gameObject;
            prize1Label = this.gameObject.FindDeepChild("prize1Label").gameObject;
            prize2Icon = this.gameObject.FindDeepChild("prize2Icon").gameObject;
            prize2K = this.gameObject.FindDeepChild("prize2K").gameObject;
            prize2Label = this.gameObject.FindDeepChild("prize2Label").gameObject;
            bg = this.gameObject.FindDeepChild("bg").gameObject;

            // The frames (prize1K and prize2K) take the clicks, not the icons. NGUI's
            // UIEventListener.Get attaches or reuses a listener on that object, and assigning
            // onClick replaces any earlier handler.
            UIEventListener.Get(prize1K).onClick = ShowPrize1;
            UIEventListener.Get(prize2K).onClick = ShowPrize2;
        }

        private void ShowPrize1(GameObject button)
        {
            // Fallback for when PrizeType1 matches none of the five cases below: a gold reward of
            // 100, whatever PrizeValue1 holds.
            CommonRewardData rewarData = new CommonRewardData(CommonRewardType.Gold, 100);
            switch (prize.PrizeType1)
            {
                case RankPrizeType.diamond:
                    rewarData = new CommonRewardData(CommonRewardType.Diamond, prize.PrizeValue1);
                    break;
                case RankPrizeType.fashionGold:
                    // Fashion gold and level tickets are shown as Item rewards built from a fixed
                    // AllItemDic entry (key 1 here, 20 for levelTicket) together with the prize
                    // value.
                    rewarData = new CommonRewardData(CommonRewardType.Item, Singleton<ItemManager>.Instance.AllItemDic[1], prize.PrizeValue1);
                    break;
                case RankPrizeType.gold:
                    rewarData = new CommonRewardData(CommonRewardType.Gold, prize.PrizeValue1);
                    break;
                case RankPrizeType.honor:
                    rewarData = new CommonRewardData(CommonRewardType.Honour, prize.PrizeValue1);
                    break;
                case RankPrizeType.levelTicket:
                    rewarData = new CommonRewardData(CommonRewardType.Item, Singleton<ItemManager>.Instance.AllItemDic[20], prize.PrizeValue1);
                    break;
            }
            // Shows the tip for whichever reward was built; the clicked button argument is not
            // used.
            RewardHelper.ShowCommonRewardTips(rewarData);
        }

        /// <summary>
        /// Same mapping as ShowPrize1 but reading PrizeType2 and PrizeValue2, so a change to one
        /// reward mapping has to be copied here.
        /// </summary>
        private void ShowPrize2(GameObject button)
        {
            CommonRewardData rewarData = new CommonRewardData(CommonRewardType.Gold, 100);
            switch (prize.PrizeType2)
            {
                case RankPrizeType.diamond:
                    rewarData = new CommonRewardData(CommonRewardType.Diamond, prize.PrizeValue2);
                    break;
                case RankPrizeType.fashionGold:
                    rewarData = new CommonRewardData(CommonRewardType.Item, Singleton<ItemManager>.Instance.AllItemDic[1], prize.PrizeValue2);
                    break;
                case RankPrizeType.gold:
                    rewarData = new CommonRewardData(CommonRewardType.Gold, prize.PrizeValue2);
                    break;
                case RankPrizeType.honor:
                    rewarData = new CommonRewardData(CommonRewardType.Honour, prize.PrizeValue2);
                    break;
                case RankPrizeType.levelTicket:
                    rewarData = new CommonRewardData(CommonRewardType.Item, Singleton<ItemManager>.Instance.AllItemDic[20], prize.PrizeValue2);
                    break;
            }
            RewardHelper.ShowCommonRewardTips(rewarData);
        }
        #endregion

        #region 自定义函数

        /// <summary>
        /// Fills the row for one prize entry. i is the row's zero-based position in its list and
        /// picks both the grade text style and the stripe background. Must run after Awake, which
        /// looks up the widgets this writes to.
        /// </summary>
        public void Init(RankPrizeInfo inInfo , int i)
        {
            prize = inInfo;
            // Rows 0, 1 and 2 each wrap the grade in their own NGUI color tag ([RRGGBBAA] ... [-])
            // after a leading character. Every later row uses one shared color and drops that
            // character: i = 5 with grade "4-10" gives "[64FD53FF]4-10[-]名".
            switch(i)
            {
                case 0:
                    insLabel.GetComponent<UILabel>().text = "第[F2CE70FF]"+inInfo.Grade+"[-]名";
                    break;
                case 1:
                    insLabel.GetComponent<UILabel>().text = "第[BC56EFFF]" + inInfo.Grade + "[-]名";
                    break;
                case 2:
                    insLabel.GetComponent<UILabel>().text = "第[25ADF1FF]" + inInfo.Grade + "[-]名";
                    break;
                default:
                    insLabel.GetComponent<UILabel>().text = "[64FD53FF]" + inInfo.Grade + "[-]名";
                    break;
            }
            // The background shows only on even rows (0, 2, 4, ...), giving alternating stripes.
            // It is hidden first so that a row initialised again still ends in the right state.
            bg.SetActive(false);
            if(i%2 == 0)
            {
                bg.SetActive(true);
            }
            // Icon and frame sprite names for each prize type; diamond and fashionGold share a
            // frame. A type that matches no case leaves whatever sprites the prefab or an earlier
            // Init set.
            switch(inInfo.PrizeType1)
            {
                case RankPrizeType.gold:
                    prize1Icon.GetComponent<UISprite>().spriteName = "ding_5_1";
                    prize1K.GetComponent<UISprite>().spriteName = "kuang_5";
                    break;
                case RankPrizeType.diamond:
                    prize1Icon.GetComponent<UISprite>().spriteName = "ding_5_2";
                    prize1K.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                case RankPrizeType.fashionGold:
                    prize1Icon.GetComponent<UISprite>().spriteName = "ding_5_4";
                    prize1K.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                case RankPrizeType.honor:
                    prize1Icon.GetComponent<UISprite>().spriteName = "ding_5_3";
                    prize1K.GetComponent<UISprite>().spriteName = "kuang_4";
                    break;
                case RankPrizeType.levelTicket:
                    prize1Icon.GetComponent<UISprite>().spriteName = "ding_5_6";
                    prize1K.GetComponent<UISprite>().spriteName = "kuang_3";
                    break;
            }
            // The amount is shown as "x" plus the value, so PrizeValue1 = 50 gives "x50".
            prize1Label.GetComponent<UILabel>().text = "x" + inInfo.PrizeValue1.ToString();
            // Same sprite mapping for the second prize slot.
            switch (inInfo.PrizeType2)
            {
                case RankPrizeType.gold:
                    prize2Icon.GetComponent<UISprite>().spriteName = "ding_5_1";
                    prize2K.GetComponent<UISprite>().spriteName = "kuang_5";
                    break;
                case RankPrizeType.diamond:
                    prize2Icon.GetComponent<UISprite>().spriteName = "ding_5_2";
                    prize2K.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                case RankPrizeType.fashionGold:
                    prize2Icon.GetComponent<UISprite>().spriteName = "ding_5_4";
                    prize2K.GetComponent<UISprite>().spriteName = "kuang_1";
                    break;
                case RankPrizeType.honor:
                    prize2Icon.GetComponent<UISprite>().spriteName = "ding_5_3";
                    prize2K.GetComponent<UISprite>().spriteName = "kuang_4";
                    break;
                case RankPrizeType.levelTicket:
                    prize2Icon.GetComponent<UISprite>().spriteName = "ding_5_6";
                    prize2K.GetComponent<UISprite>().spriteName = "kuang_3";
                    break;
            }
            prize2Label.GetComponent<UILabel>().text = "x" + inInfo.PrizeValue2.ToString();
        }

        #endregion
    }

    /// <summary>
    /// The record as loaded, with prize and rank types kept as strings;
    /// RankPrizeInfo(RankPrizeData) turns them into enums.
    /// </summary>
    [Serializable]
    public class RankPrizeData
    {
        public int ID;
        public string Grade;
        public string PrizeType1;
        public string PrizeType2;
        public int PrizeValue1;
        public int PrizeValue2;
        public string RankType;
    }

    /// <summary>
    /// The parsed prize entry, used by RankPrizeLine.Init and grouped by RankType in
    /// RankPrizePageUI.
    /// </summary>
    public class RankPrizeInfo
    {
        public int ID;
        public string Grade;
        public RankPrizeType PrizeType1;
        public RankPrizeType PrizeType2;
        public int PrizeValue1;
        public int PrizeValue2;
        public RankType RankType;

        public RankPrizeInfo()
        { 
        }

        /// <summary>
        /// The parameter order differs from the field order: the rank type comes third, and each
        /// prize type is followed by its value.
        /// </summary>
        public RankPrizeInfo(int id,string grade, RankType rt,
            RankPrizeType rpt1, int pv1, RankPrizeType rpt2, int pv2)
        {
            ID = id;
            Grade = grade;
            RankType = rt;
            PrizeType1 = rpt1;
            PrizeType2 = rpt2;
            PrizeValue1 = pv1;
            PrizeValue2 = pv2;
        }

        /// <summary>
        /// Enum.Parse is case-sensitive here. It throws ArgumentException when a string names no
        /// member of the enum and ArgumentNullException when the string is null, so one bad record
        /// stops the whole loop in PrepareData.
        /// </summary>
        public RankPrizeInfo(RankPrizeData rpd)
        {
            ID = rpd.ID;
            Grade = rpd.Grade;
            RankType = (RankType)(Enum.Parse(typeof(RankType), rpd.RankType));
            PrizeType1 = (RankPrizeType)(Enum.Parse(typeof(RankPrizeType), rpd.PrizeType1));
            PrizeType2 = (RankPrizeType)(Enum.Parse(typeof(RankPrizeType), rpd.PrizeType2));
            PrizeValue1 = rpd.PrizeValue1;
            PrizeValue2 = rpd.PrizeValue2;
        }
    }

	
}
