/*
 * Shows the VIP privilege popup: a progress bar toward the next VIP level, plus a browsable page
 * of description and reward icons for one level at a time, held in tempPrivilege from 0 to 15.
 * OnInitialize subscribes to "Data" messages and wires the buttons. OnWindowOpen picks the
 * starting level and calls RefreshUI, RefreshLabel and RefreshReward, the same three calls the
 * arrows and the message handler run after each change. All level data comes from PrivilegeManager
 * dictionaries keyed by level, and OnDestroy removes the "Data" listener.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
namespace IxdeZo.UI
{
    public class PrivilegePopupUI : MMUIBaseWindow
    {
        GameObject btn_close;
        GameObject btn_get;
        GameObject btn_finish;
        Transform rewardContent;
        UILabel label_title;

        GameObject spr_right;
        GameObject spr_left;
        GameObject nottop;
        GameObject istop;

        GameObject btn_buy;
        GameObject privilege_new;

        UILabel label_CVIP;
        UISprite spr_fill;
        UILabel label_leftMoney;
        UILabel label_NextVIP;
        UILabel label_fill;
        UILabel label_content;
        UILabel label_Vip_title;
        UILabel label_reward_title;
        GameObject btn_help;

        /// <summary>
        /// StartX and Distance lay reward icons out in a row: icon i sits at x = -214 + 140*i, so
        /// the first three land at -214, -74 and 66.
        /// </summary>
        float StartX = -214;
        float Distance = 140;
        /// <summary>
        /// tempPrivilege is the level being browsed, not the user's own level. It indexes
        /// PrivilegeRewardDic and PrivilegeDescribeDic.
        /// </summary>
        int tempPrivilege = 0;
        /// <summary>
        /// common, genius and item are prefabs that GenerateReward clones for the matching reward
        /// types.
        /// </summary>
        public GameObject common;
        public GameObject genius;
        public GameObject item;
        bool isOpen;

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        //回调函数
        public void EventHandler(string key, Hashtable hash)
        {
            // Only these four keys trigger a redraw, and only while the popup is active, so events
            // that arrive while it is hidden are dropped. OnWindowOpen rebuilds everything anyway.
            if (key == "purchaseDiamond" || key == "PurchaseSuccesss" || key == "ReceiveVIP"||key=="vipValue")
            {
                if (gameObject.activeSelf)
                {
                    RefreshUI();
                    RefreshLabel();
                    RefreshReward();
                }
            }
        }
        public override void OnInitialize()
        {
            base.OnInitialize();
            // Register ties EventHandler to the "Data" message type, and OnDestroy removes it
            // under the same type.
            Register("Data");
            UIEventListener.Get(btn_close).onClick = ClosePage;
            UIEventListener.Get(btn_help).onClick = VipValueHelper;
            UIEventListener.Get(btn_buy).onClick = delegate(GameObject go)
            {
                Singleton<MMUIManager>.Instance.OpenWindow("EDPurchasePopup");
            };
            // The left and right arrows step the browsed level by one and redraw all three parts.
            // RefreshUI hides the left arrow at 0 and the right arrow at 15, which keeps the level
            // inside 0..15.
            UIEventListener.Get(spr_left).onClick = delegate(GameObject go)
            {
                tempPrivilege--;
                RefreshUI();
                RefreshLabel();
                RefreshReward();
            };
            UIEventListener.Get(spr_right).onClick = delegate(GameObject go)
            {
                tempPrivilege++;
                RefreshUI();
                RefreshLabel();
                RefreshReward();
            };
        }
        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();

        }

        public override void OnWindowClose(Hashtable hash)
        {
            base.OnWindowClose(hash);
            isOpen = false;
        }

        public override void LoadContent()
        {
            nottop = MMUIHelper.FindDeepChild(this.gameObject, "nottop").gameObject;
            istop = MMUIHelper.FindDeepChild(this.gameObject, "istop").gameObject;
            btn_close = MMUIHelper.FindDeepChild(this.gameObject, "btn_close").gameObject;
            btn_get = MMUIHelper.FindDeepChild(this.gameObject, "btn_get").gameObject;
            btn_finish = MMUIHelper.FindDeepChild(this.gameObject, "btn_finish").gameObject;
            rewardContent = MMUIHelper.FindDeepChild(this.gameObject, "rewardContent");
            spr_right = MMUIHelper.FindDeepChild(this.gameObject, "spr_right").gameObject;
            spr_left = MMUIHelper.FindDeepChild(this.gameObject, "spr_left").gameObject;
            btn_buy = MMUIHelper.FindDeepChild(this.gameObject, "btn_buy").gameObject;
            label_CVIP = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_CVIP");
            label_Vip_title = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_Vip_title");
            spr_fill = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "spr_fill");
            label_fill = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_fill");
            label_leftMoney = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_leftMoney");
            label_NextVIP = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_NextVIP");
            label_content = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_content");
            label_reward_title = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_reward_title");
            // haveNew is searched for under btn_get rather than the whole window, so btn_get must
            // be found before this line.
            privilege_new=MMUIHelper.FindDeepChild(this.btn_get, "haveNew").gameObject;

            btn_help = MMUIHelper.FindDeepChild(this.gameObject, "btn_help").gameObject;
        }
        public void RefreshUI()
        {
            // istop and nottop are complementary: level 15 or above shows istop, and anything
            // lower shows nottop.
            istop.gameObject.SetActive((int)Singleton<PrivilegeManager>.Instance.UserPrivilege >= 15);
            nottop.gameObject.SetActive((int)Singleton<PrivilegeManager>.Instance.UserPrivilege < 15);
            PrivilegeRewardInfo t = Singleton<PrivilegeManager>.Instance.PrivilegeRewardDic[tempPrivilege];
            btn_get.SetActive(!t.IsReceived);
            // The claim handler is reassigned on every refresh. It reads the tempPrivilege field
            // at click time, so it claims whichever level is being browsed then.
            UIEventListener.Get(btn_get).onClick = delegate(GameObject go)
            {
                Singleton<PrivilegeManager>.Instance.ReceiveReward(tempPrivilege);
            };
            // A completed level gets the "kuang_button_4" art, and any other level gets the "_1"
            // variant. The art is set on both the sprite and the button's normalSprite, since
            // UIButton uses normalSprite when it returns to its normal state.
            if (t.IsCompleted)
            {
                btn_get.GetComponent<UISprite>().spriteName = "kuang_button_4";
                btn_get.GetComponent<UIButton>().normalSprite = "kuang_button_4";
            }
            else
            {
                btn_get.GetComponent<UISprite>().spriteName = "kuang_button_4_1";
                btn_get.GetComponent<UIButton>().normalSprite = "kuang_button_4_1";
            }
            // The claim and finished buttons are mutually exclusive, both driven by IsReceived.
            btn_finish.SetActive(t.IsReceived);
            spr_left.SetActive(!(tempPrivilege == 0));
            spr_right.SetActive(!(tempPrivilege == 15));
            label_CVIP.text = "VIP" + Singleton<PrivilegeManager>.Instance.UserPrivilege.ToString();
            label_Vip_title.text = string.Format("VIP{0} 特权信息", tempPrivilege.ToString());
            // i is the target level for the progress bar: the user's level plus one, capped at 15.
            // For example, level 4 gives 5 and level 15 gives 15.
            int i = (int)Singleton<PrivilegeManager>.Instance.UserPrivilege >= 15 ? 15 : ((int)Singleton<PrivilegeManager>.Instance.UserPrivilege + 1);
            // The fill is current money over the target level's TargetDiamond. For example, 300 of
            // 1000 fills 0.3, and label_leftMoney below shows the difference, 700.
            spr_fill.fillAmount = (int)Singleton<PrivilegeManager>.Instance.CurrentMoney * 1.0f / ((int)Singleton<PrivilegeManager>.Instance.PrivilegeDic[i].TargetDiamond * 1.0f);
            label_fill.text = Singleton<PrivilegeManager>.Instance.CurrentMoney.ToString() + "/" + Singleton<PrivilegeManager>.Instance.PrivilegeDic[i].TargetDiamond.ToString();
            label_leftMoney.text = ((int)Singleton<PrivilegeManager>.Instance.PrivilegeDic[i].TargetDiamond - (int)Singleton<PrivilegeManager>.Instance.CurrentMoney).ToString();
            label_NextVIP.text = "VIP" + i.ToString();
            label_reward_title.text = string.Format("VIP{0} 超值礼包包含以下内容", tempPrivilege.ToString());

            // The "haveNew" marker under btn_get follows IsCompleted.
            privilege_new.SetActive(t.IsCompleted);
        }
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // The slide-in tween is replayed only when the purchase popup is not already active.
            if (!Singleton<MMUIManager>.Instance.GetWindow("EDPurchasePopup").IsActived)
            {
                TweenPosition bgTrans = MMUIHelper.FindDeepChild(this.gameObject, "bg").GetComponent<TweenPosition>();
                bgTrans.ResetToBeginning();
                bgTrans.PlayForward();
            }
            // Opening browses the next level, capped at 15; for example, user level 4 opens on 5.
            // A level-0 user stays on level 0.
            tempPrivilege = (int)Singleton<PrivilegeManager>.Instance.UserPrivilege + 1;
            if (tempPrivilege > 15)
            {
                tempPrivilege = 15;
            }
            if ((int)Singleton<PrivilegeManager>.Instance.UserPrivilege == 0)
            {
                tempPrivilege = 0;
            }
            RefreshUI();
            RefreshLabel();
            RefreshReward();

            // The popup is filled first and then closed with a short message when purchasing is
            // not open.
            if (!Singleton<SDKPayMentManager>.Instance.IsPurchaseOpen)
            {
                MessageHelper.ShowShortMessage("付费尚未开放！");
                ClosePage(gameObject);
            }
        }

        public void RefreshLabel()
        {
            // The scroll view around the description is reset before the new text goes in.
            label_content.transform.parent.GetComponent<UIScrollView>().ResetPosition();
            string str = string.Empty;
            // Each description line for the browsed level is followed by a CRLF, so the text ends
            // with one line break.
            foreach (string s in Singleton<PrivilegeManager>.Instance.PrivilegeDescribeDic[tempPrivilege])
            {
                str += s;
                str += "\r\n";
            }
            label_content.text = str;
        }
        public void RefreshReward()
        {
            // Old icons are destroyed before new ones are built, so switching levels never stacks
            // rows. Each icon uses its list index for its x slot.
            MMUIHelper.DestroyAllChildren(rewardContent);
            List<CommonRewardData> commonRewardList = Singleton<PrivilegeManager>.Instance.PrivilegeRewardDic[tempPrivilege].RewardList;
            for (int i = 0; i < commonRewardList.Count; i++)
            {
                GenerateReward(commonRewardList[i], i);
            }
        }
        public void GenerateReward(CommonRewardData theReward, int i)
        {
            // Gold, Diamond, Honour and Melten clone the common prefab, GeniusFrag clones the
            // genius prefab, and Item clones the item prefab. Each clone is parented to
            // rewardContent, scaled to one, placed by index and opens a tip for its reward on
            // click. Other reward types create nothing but still use up their index slot.
            switch (theReward.RewardType)
            {
                case CommonRewardType.Gold:
                    {
                        GameObject commonInto = (GameObject)GameObject.Instantiate(common);
                        commonInto.transform.parent = rewardContent.transform;
                        commonInto.transform.localScale = Vector3.one;
                        commonInto.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);
                        commonInto.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                        UIEventListener.Get(commonInto).onClick = delegate(GameObject go)
                        {
                            RewardHelper.ShowCommonRewardTips(theReward);
                        };
                        break;
                    }
                case CommonRewardType.Diamond:
                    {
                        GameObject commonInto = (GameObject)GameObject.Instantiate(common);
                        commonInto.transform.parent = rewardContent.transform;
                        commonInto.transform.localScale = Vector3.one;
                        commonInto.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);
                        commonInto.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                        UIEventListener.Get(commonInto).onClick = delegate(GameObject go)
                        {
                            RewardHelper.ShowCommonRewardTips(theReward);
                        };
                        break;
                    }
                case CommonRewardType.Honour:
                    {
                        GameObject commonInto = (GameObject)GameObject.Instantiate(common);
                        commonInto.transform.parent = rewardContent.transform;
                        commonInto.transform.localScale = Vector3.one;
                        commonInto.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);
                        commonInto.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                        UIEventListener.Get(commonInto).onClick = delegate(GameObject go)
                        {
                            RewardHelper.ShowCommonRewardTips(theReward);
                        };
                        break;
                    }
                case CommonRewardType.Melten:
                    {
                        GameObject commonInto = (GameObject)GameObject.Instantiate(common);
                        commonInto.transform.parent = rewardContent.transform;
                        commonInto.transform.localScale = Vector3.one;
                        commonInto.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);
                        commonInto.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                        UIEventListener.Get(commonInto).onClick = delegate(GameObject go)
                        {
                            RewardHelper.ShowCommonRewardTips(theReward);
                        };
                        break;
                    }
                case CommonRewardType.GeniusFrag:
                    {
                        GameObject geniusInfo = (GameObject)GameObject.Instantiate(genius);
                        geniusInfo.transform.parent = rewardContent.transform;
                        geniusInfo.transform.localScale = Vector3.one;
                        geniusInfo.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);
                        geniusInfo.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                        UIEventListener.Get(geniusInfo).onClick = delegate(GameObject go)
                        {
                            RewardHelper.ShowCommonRewardTips(theReward);
                        };
                        break;
                    }
                case CommonRewardType.Item:
                    {
                        GameObject itemInfo = (GameObject)GameObject.Instantiate(item);
                        itemInfo.transform.parent = rewardContent.transform;
                        itemInfo.transform.localScale = Vector3.one;
                        itemInfo.transform.localPosition = new Vector3(StartX + i * Distance, 0, 0);
                        itemInfo.GetComponent<IRewardSet>().SetThisRewardInfo(theReward);
                        UIEventListener.Get(itemInfo).onClick = delegate(GameObject go)
                        {
                            RewardHelper.ShowCommonRewardTips(theReward);
                        };
                        break;
                    }
            }
        }
        public void ClosePage(GameObject btn)
        {
            // Closing also closes the purchase popup that btn_buy may have opened.
            Singleton<MMUIManager>.Instance.CloseWindow("PrivilegePopup");
            Singleton<MMUIManager>.Instance.CloseWindow("EDPurchasePopup");
        }

        void VipValueHelper(GameObject btn)
        {
            // The rules text is fixed in code and shown in a normal text dialog.
            string info = "1.VIP值获得来源：充值和日常任务宝箱\r\n" +
            "2.每充值1元宝即可获得1点VIP值,充值可得的VIP值无上限\r\n" +
            "3.通过日常任务宝箱获得的VIP值有上限,每周只可获得70点\r\n";
            MessageHelper.ShowNormalText(info, "VIP规则"); 
        }
    }
}
