/*
 * Runs a card-flip reward popup with three face-down cards, allowing at most two flips for each
 * MagicCardInfo. OnWindowOpen hides the confirm button, resets the prompt and all three
 * MagicCardItem cards, and stores the MagicCardInfo passed under "magicCard". Each flip goes
 * through HandlerOnChoose, which tells the card info to open, puts its CurrentReward on the
 * clicked card, and then either shows prices on the unflipped cards or hides every price once two
 * flips are used. Closing asks MagicCardManager to use the next card when its list is not empty.
 */
using System;
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class MagicCardPopupUI : MMUIBaseWindow
    {


        //---------------------------w_UI  中对组件的映射---------------------------
        private UILabel label_tips;

        private GameObject RewardCardItem1;
        private GameObject RewardCardItem2;
        private GameObject RewardCardItem3;

        private GameObject RewardCardTurnOver1;
        private GameObject RewardCardTurnOver2;
        private GameObject RewardCardTurnOver3;

        private GameObject btn_go;

        //---------------------------自定义变量---------------------------

  

        private GameObject[] RewardCardItems = new GameObject[3];

        private MagicCardInfo thisMagicCard;
        //---------------------------方法---------------------------
        public MagicCardPopupUI()
            : base()
        {

        }


        //加载是所有内容，就是对组件的赋值
        public override void LoadContent()
        {
            RewardCardItem1 = MMUIHelper.FindDeepChild(this.gameObject, "RewardCardItem1").gameObject;
            RewardCardTurnOver1 = MMUIHelper.FindDeepChild(RewardCardItem1, "RewardCardTurnOver").gameObject;
            RewardCardItem2 = MMUIHelper.FindDeepChild(this.gameObject, "RewardCardItem2").gameObject;
            RewardCardTurnOver2 = MMUIHelper.FindDeepChild(RewardCardItem2, "RewardCardTurnOver").gameObject;
            RewardCardItem3 = MMUIHelper.FindDeepChild(this.gameObject, "RewardCardItem3").gameObject;
            RewardCardTurnOver3 = MMUIHelper.FindDeepChild(RewardCardItem3, "RewardCardTurnOver").gameObject;


            btn_go = MMUIHelper.FindDeepChild(this.gameObject, "btn_go").gameObject;

            label_tips = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_tips");
        }



        /// <summary>
        /// 初始化 UI 元素，所有组件都在这里添加事件响应
        /// </summary>
        public override void OnInitialize()
        {

            base.OnInitialize();

            // Filled here from the fields that LoadContent found; the loops in HandlerOnChoose
            // rely on all three slots being set.
            RewardCardItems[0] = RewardCardItem1;
            RewardCardItems[1] = RewardCardItem2;
            RewardCardItems[2] = RewardCardItem3;

            // Clicks land on each card's turn-over child, and HandlerOnChoose walks up to the
            // parent to reach the card.
            UIEventListener.Get(RewardCardTurnOver1).onClick = HandlerOnChoose;
            UIEventListener.Get(RewardCardTurnOver2).onClick = HandlerOnChoose;
            UIEventListener.Get(RewardCardTurnOver3).onClick = HandlerOnChoose;

            UIEventListener.Get(btn_go).onClick = ClosePage;
        }

        /// <summary>
        /// 每次打开界面的时候要做的事
        /// </summary>
        /// <param name="hash"></param>
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            btn_go.SetActive(false);
            label_tips.text = "点击翻开一张魔法卡";
            RewardCardItem1.GetComponent<MagicCardItem>().Reset();
            RewardCardItem2.GetComponent<MagicCardItem>().Reset();
            RewardCardItem3.GetComponent<MagicCardItem>().Reset();

            if (hash.Contains("magicCard"))
            {
                thisMagicCard = hash["magicCard"] as MagicCardInfo;
            }
        }

        public void HandlerOnChoose(GameObject btn)
        {
            //1.只能选择两次
            if (thisMagicCard.OpenTimes >= 2)
            {

                MessageHelper.ShowShortMessage("本次翻牌机会已用完！");
            
                return;
            }
               
            //2.选中添加选中标记
            thisMagicCard.OpenMagicCard();
            // The confirm button appears only after a successful flip, so the popup cannot be
            // closed through it before a card is turned.
            btn_go.SetActive(true);

            // The clicked object's parent holds the MagicCardItem; a null CurrentReward leaves
            // that card unselected, because SetThisReward ignores null.
            btn.transform.parent.gameObject.GetComponent<MagicCardItem>().SetThisReward(thisMagicCard.CurrentReward);

         
            //3.判断次数，未满两次显示未选中卡的价格，满两次全部关闭
            if (thisMagicCard.OpenTimes >= 2)
            {
                label_tips.text = "本次翻牌机会已用完！";
                for (int i = 0; i < 3; i++)
                {
                    RewardCardItems[i].GetComponent<MagicCardItem>().OpenPrice(false);
                }
             
            }
            else
            {
                for (int i = 0; i < 3; i++)
                {
                    RewardCardItems[i].GetComponent<MagicCardItem>().OpenPrice(true);
                }
            }
        }

       
        public override void OnDestroy()
        {

        }

        /// <summary>
        /// 界面内的所有按钮响应都在这个区域添加
        /// </summary>
        public void ClosePage(GameObject btn)
        {
            // When more magic cards are queued, this popup closes before UseNewMagicCard is
            // called; otherwise the popup just closes.
            if (Singleton<MagicCardManager>.Instance.CurrentMagicCardList.Count > 0)
            {
                Singleton<MMUIManager>.Instance.CloseWindow("MagicCardPopup");
                Singleton<MagicCardManager>.Instance.UseNewMagicCard();
            }
            else
            {
                Singleton<MMUIManager>.Instance.CloseWindow("MagicCardPopup");
            }
        }

    }
}
