/*
 * Shows the result of opening a red packet, along with its claim log. On open, the window fills
 * itself from ChatRoomDataManager's waitingPack and plays a one-shot opening animation with the
 * background hidden, then swaps them back when the animation completes. RefreshUI picks the
 * sender's head icon and the pack size text, shows one of three outcome tags based on
 * MyDiamondCount, requests the claim when it is not yet taken, and rebuilds the log scroll, whose
 * rows OnInitMemberData fills from RedPackLogData wrappers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;
using IxdeZo.Data;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo;
using Spine;

namespace IxdeZo.UI
{
    /// <summary>
    /// Wraps one LuckyPackLog entry so the loop scroll can hold it as a LoopItemData.
    /// </summary>
    public class RedPackLogData : LoopItemData
    {
        public LuckyPackLog packData;
        public RedPackLogData(LuckyPackLog data)
        {
            this.packData = data;
        }
    }

    public class RedPackOpenPopupUI : MMUIBaseWindow
    {
        private GameObject closeBtn;
        private UISprite heroHeadIcon;
        private UILabel nameLabel;
        private UILabel contentLabel;

        private GameObject myDiamond;
        private UILabel myDiamondLabel;
        private GameObject packEndTag;
        private GameObject tooManyTag;
        private UILabel statusLabel;

        private LoopScrollView logScrollView;

        private SkeletonAnimation openAnimation;
        private GameObject bg;

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(closeBtn).onClick = OnButtonClick;
        }
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            RefreshUI();
            // The background stays hidden while the "open" animation plays once, without looping,
            // on track 0. Reset returns the skeleton to its start so a reopened window replays it
            // from the beginning.
            bg.SetActive(false);
            openAnimation.gameObject.SetActive(true);
            openAnimation.Reset();
            openAnimation.state.SetAnimation(0, "open", false);
            // The callback is declared first with an empty body so the real handler can refer to
            // itself and unsubscribe, because C# won't let a lambda use a local inside that
            // local's own initializer. Without the removal, each open would leave one more handler
            // attached.
            Spine.AnimationState.CompleteDelegate theCallback = delegate { };
            theCallback = delegate
            {
                openAnimation.gameObject.SetActive(false);
                bg.SetActive(true);
                openAnimation.state.Complete -= theCallback;
            };
            openAnimation.state.Complete += theCallback;
        }

        public override void LoadContent()
        {
            closeBtn = MMUIHelper.FindDeepChild(this.gameObject, "closebtn").gameObject;
            heroHeadIcon = MMUIHelper.FindDeepChild(this.gameObject, "heroheadIcon").gameObject.GetComponent<UISprite>();
            nameLabel = MMUIHelper.FindDeepChild(this.gameObject, "namelabel").gameObject.GetComponent<UILabel>();
            contentLabel = MMUIHelper.FindDeepChild(this.gameObject, "contentLabel").gameObject.GetComponent<UILabel>();

            myDiamond = MMUIHelper.FindDeepChild(this.gameObject, "getTag").gameObject;
            myDiamondLabel = MMUIHelper.FindDeepChild(this.gameObject, "getLabel").gameObject.GetComponent<UILabel>();
            packEndTag = MMUIHelper.FindDeepChild(this.gameObject, "overLabel").gameObject;
            tooManyTag = MMUIHelper.FindDeepChild(this.gameObject, "timeZeroLabel").gameObject;
            statusLabel = MMUIHelper.FindDeepChild(this.gameObject, "statusLabel").gameObject.GetComponent<UILabel>();

            logScrollView = MMUIHelper.FindDeepChild(this.gameObject, "recordScroll").gameObject.GetComponent<LoopScrollView>();

            openAnimation = MMUIHelper.FindDeepChild(this.gameObject, "redpocketSpine").gameObject.GetComponent<SkeletonAnimation>();
            bg = MMUIHelper.FindDeepChild(this.gameObject, "bg").gameObject;
        }
        public void OnButtonClick(GameObject btn)
        {
            // Dispatches by GameObject name, so the close button's object must stay named
            // closebtn.
            switch (btn.name)
            {
                case "closebtn":
                    MMUIManager.Instance.CloseWindow("RedPackOpenPopup");
                    break;
            }
        }
        public void RefreshUI()
        {
            LuckyPackState data = ChatRoomDataManager.Instance.waitingPack;
            // Hero types map to head-icon sprites, and an unlisted type keeps the previous sprite.
            switch (data.SenderHeroType)
            {
                case HeroType.Archer:
                    heroHeadIcon.spriteName = "ding_2_3";
                    break;
                case HeroType.Warrior:
                    heroHeadIcon.spriteName = "ding_2_2";
                    break;
                case HeroType.Mage:
                    heroHeadIcon.spriteName = "ding_2_4";
                    break;
                case HeroType.Knight:
                    heroHeadIcon.spriteName = "ding_2_1";
                    break;
            }
            string typeText = string.Empty;
            switch (data.RedPackType)
            {
                case RedPackTypeEnum.small:
                    typeText = "小";
                    break;
                case RedPackTypeEnum.middle:
                    typeText = "中";
                    break;
                case RedPackTypeEnum.large:
                    typeText = "大";
                    break;
            }
            nameLabel.text = data.SenderName + " 的" + typeText + "红包";
            contentLabel.text = data.Content;
            // MyDiamondCount 0 shows the ended tag and -1 shows the other tag. Any other value
            // shows the player's own amount.
            if (data.MyDiamondCount == 0)
            {
                myDiamond.SetActive(false);
                packEndTag.SetActive(true);
                tooManyTag.SetActive(false);
            }
            else if (data.MyDiamondCount == -1)
            {
                myDiamond.SetActive(false);
                packEndTag.SetActive(false);
                tooManyTag.SetActive(true);
            }
            else
            {
                myDiamond.SetActive(true);
                packEndTag.SetActive(false);
                tooManyTag.SetActive(false);
                // The claim is requested only while isDiamondGet is false, so a refresh after that
                // flag is set sends no new request.
                if (!data.isDiamondGet)
                {
                    ChatRoomDataManager.Instance.GetRedPackDiamond(data.RedPackID, data.MyDiamondCount);
                }
            }
            // Shows claimed count and amount against the totals, for example 3/10 packets and
            // 120/500 元宝.
            statusLabel.text = "已领取" + data.curAttenderCount.ToString() + "/" + data.AttenderTotal.ToString() + "个, 共" +
                data.curDiamondOut.ToString() + "/" + data.RedPackTotal.ToString() + "元宝";

            RefreshLogScroll();
        }
        void RefreshLogScroll()
        {
            List<LoopItemData> iDataList = new List<LoopItemData>();
            List<LuckyPackLog> logdata = ChatRoomDataManager.Instance.waitingPack.LogList;
            for (int i = 0; i < logdata.Count; ++i)
            {
                RedPackLogData item = new RedPackLogData(logdata[i]);
                iDataList.Add(item);
            }

            // CommonInitOrReset replaces all log rows on each refresh.
            logScrollView.gameObject.GetComponent<LoopScrollView>().CommonInitOrReset(iDataList, OnInitMemberData);
        }
        /// <summary>
        /// Fills a log row's name and diamond-count labels. The cast expects the RedPackLogData
        /// items built by RefreshLogScroll.
        /// </summary>
        void OnInitMemberData(LoopItemObject member, LoopItemData itemData)
        {
            RedPackLogData data = itemData as RedPackLogData;
            string itemName = data.packData.Name;
            string itemDiamond = data.packData.DiamondNum.ToString();
            GameObject item = member.widget.gameObject;
            item.FindDeepChild("name").GetComponent<UILabel>().text = itemName;
            item.FindDeepChild("diamondNumLabel").GetComponent<UILabel>().text = itemDiamond;
        }

    }
}
