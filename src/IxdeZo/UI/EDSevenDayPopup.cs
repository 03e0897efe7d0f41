/*
 * Drives the seven-day event window: a row of day buttons, two tabs per day, a scrolling list, a
 * progress bar with a claim-all button, and countdown labels. Picking a day goes through
 * ChooseButton. It resets the highlights, fills the list through RefreshActivity, stores the day,
 * and redraws the tabs through RefreshLabel and RefreshNew. The tabs change CurrentType and reload
 * the same day. The fields day and CurrentType carry the selection between these calls. Claim and
 * purchase messages on the Data channel redraw the window while it is active, and Update rewrites
 * the countdown every frame from HappySevenDayManager times.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;
using UnityEngine;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class EDSevenDayPopup : MMUIBaseWindow
    {
        /// <summary>
        /// Day buttons in order. OnWindowOpen gives button i the day number i + 1, and RefreshUI
        /// maps a day back to buttons[day - 1].
        /// </summary>
        [SerializeField]
        GameObject[]
            buttons;

        private LoopScrollView contentPanel;
        private GameObject contentBg, btn_close, genius;
        private UISprite fill;
        private UILabel label_get;
        private GameObject btn_get;
        private UILabel label_timeCount, label_leftCount;
        private GameObject leftCount;
        private GameObject emptyPage;

        #region 右边支线活动

        private GameObject toggle1, toggle2, toggle1_new, toggle2_new;
        private UILabel label_toggle1, label_toggle2;
        /// <summary>
        /// Tab caption for each day, keyed 1 to 7 to match the button day numbers.
        /// </summary>
        private Dictionary<int, string> ActivityDic = new Dictionary<int,string>();

        /// <summary>
        /// Selected tab: Normal lists the day's tasks, and Daily shows the single purchase entry
        /// for that day.
        /// </summary>
        private SevenPageType CurrentType;
        /// <summary>
        /// Selected day, from 1 to 7 once a button has been chosen. It is 0 before the first
        /// choice, which RefreshUI treats as day 1. It is not reset when the window reopens, so the
        /// last picked day is selected again.
        /// </summary>
        private int day;

        #endregion

        /// <summary>
        /// Subscribes EventHandler to a message channel. OnInitialize uses Data, and OnDestroy
        /// removes the listener from that same channel.
        /// </summary>
        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(this.EventHandler, type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Only claim and purchase messages matter. While the window is hidden they are ignored,
        /// and OnWindowOpen redraws everything on the next opening.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (key == "ReceiveSevenDay"||key == "PurchaseSevenDaily")
            {
                if (this.gameObject.activeSelf)
                {
                    RefreshUI();
                    RefreshNew();
                }
            }
        }

        #region 基础方法

        public override void LoadContent()
        {
            contentPanel = MMUIHelper.FindDeepChild<LoopScrollView>(this.gameObject, "contentPanel");
            contentBg = MMUIHelper.FindDeepChild(this.gameObject, "contentBg").gameObject;
            btn_close = MMUIHelper.FindDeepChild(this.gameObject, "btn_close").gameObject;
            genius = MMUIHelper.FindDeepChild(this.gameObject, "genius").gameObject;
            label_get = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_get");
            fill = MMUIHelper.FindDeepChild<UISprite>(this.gameObject, "fill");
            btn_get = MMUIHelper.FindDeepChild(this.gameObject, "btn_get").gameObject;
            label_timeCount = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_timeCount");
            label_leftCount = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_leftCount");
            leftCount = MMUIHelper.FindDeepChild(this.gameObject, "leftCount").gameObject;
            emptyPage = MMUIHelper.FindDeepChild(this.gameObject, "emptyPage").gameObject;

            //右边活动
            toggle1 = MMUIHelper.FindDeepChild(this.gameObject, "toggle1").gameObject;
            toggle2 = MMUIHelper.FindDeepChild(this.gameObject, "toggle2").gameObject;
            label_toggle1 = MMUIHelper.FindDeepChild<UILabel>(toggle1, "label_name");
            label_toggle2 = MMUIHelper.FindDeepChild<UILabel>(toggle2, "label_name");
            toggle1_new = MMUIHelper.FindDeepChild(toggle1, "haveNew").gameObject;
            toggle2_new = MMUIHelper.FindDeepChild(toggle2, "haveNew").gameObject;
        }

        public override void OnInitialize()
        {
            // Cleared before the Adds so that a second initialization does not fail on duplicate
            // keys.
            ActivityDic.Clear();
            ActivityDic.Add(1, "人物等级");
            ActivityDic.Add(2, "闯关进度");
            ActivityDic.Add(3, "精练等级");
            ActivityDic.Add(4, "技能等级");
            ActivityDic.Add(5, "符文数量");
            ActivityDic.Add(6, "侍宠数量");
            ActivityDic.Add(7, "比武场");

            base.OnInitialize();

            UIEventListener.Get(btn_close).onClick = delegate(GameObject go)
            {
                Singleton<MMUIManager>.Instance.CloseWindow("EDSevenDayPopup");
            };

            //选择天数按钮
            foreach (var item in buttons)
            {
                UIEventListener.Get(item).onClick = ChooseButton;
            }


            // Claims everything through the manager, then closes the window if the manager reports
            // the seven-day event as finished.
            UIEventListener.Get(btn_get).onClick = delegate(GameObject go)
            {
                Singleton<HappySevenDayManager>.Instance.GetAllReward();
                if(Singleton<HappySevenDayManager>.Instance.IsSevenDayClose)
                    Singleton<MMUIManager>.Instance.CloseWindow("EDSevenDayPopup");

            };

            // Shows the tip for the event's prize as a GeniusFrag reward of count 1, built from
            // the manager's HappySevenRewardID.
            UIEventListener.Get(genius).onClick = delegate(GameObject go)
            {
                RewardHelper.ShowCommonRewardTips(RewardHelper.GetCommonReward(CommonRewardType.GeniusFrag, (int)Singleton<HappySevenDayManager>.Instance.HappySevenRewardID, 1));
            };

            UIEventListener.Get(toggle1).onClick = ChooseToggle;
            UIEventListener.Get(toggle2).onClick = ChooseToggle;

            Register("Data");
        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(this.EventHandler, "Data");
            base.OnDestroy();
        }

        #endregion

        /// <summary>
        /// Reassigns the day numbers and clears every highlight. It then resets the tab to Normal,
        /// and RefreshUI reselects the stored day.
        /// </summary>
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].GetComponent<SevenDayButtonHelper>().ButtonDay = i + 1;
                buttons[i].GetComponent<SevenDayButtonHelper>().SetButton(false);
            }

            CurrentType = SevenPageType.Normal;
            RefreshUI();
        }

        /// <summary>
        /// While the activity is open, the countdown to ReceiveTime is written only while it is
        /// positive, so once that time passes the labels keep their last text. After the activity
        /// closes, the left-count block is hidden and the time remaining until EndReceiveTime is
        /// shown instead.
        /// </summary>
        void Update()
        {
            if (this.gameObject.activeSelf)
            {
                if (!Singleton<HappySevenDayManager>.Instance.IsActivityClose)
                {
                    TimeSpan ts = Singleton<HappySevenDayManager>.Instance.ReceiveTime - MonoSingleton<ServerManager>.Instance.CurrentServerTime;
                    if (ts.TotalSeconds > 0)
                    {
                        label_timeCount.text = TimeViewHelper.GetTimeShow(ts) + "后可领取";
                        leftCount.SetActive(true);
                        label_leftCount.text = TimeViewHelper.GetTimeShow(ts);
                    }
                }
                else
                {
                    leftCount.SetActive(false);
                    TimeSpan ts2 = Singleton<HappySevenDayManager>.Instance.EndReceiveTime - MonoSingleton<ServerManager>.Instance.CurrentServerTime;
                    label_timeCount.text = TimeViewHelper.GetTimeShow(ts2) + "内可领取";
                }
            }


        }

        //选择天数按钮
        public void ChooseButton(GameObject btn)
        {
            // Every highlight is cleared first so that only the clicked button stays highlighted.
            foreach (var item in buttons)
            {
                item.GetComponent<SevenDayButtonHelper>().SetButton(false);
            }
            btn.GetComponent<SevenDayButtonHelper>().SetButton(true);

            if (!Singleton<HappySevenDayManager>.Instance.IsActivityClose)
            {
                emptyPage.SetActive(false);
                contentBg.gameObject.SetActive(true);
                // The Daily tab stays selected when the day changes; any other state falls back to
                // Normal.
                if (CurrentType == SevenPageType.Daily)
                {

                }
                else
                {
                    CurrentType = SevenPageType.Normal;

                }
                // The day is passed in directly because the day field is only updated below.
                // RefreshLabel then reads the updated field.
                RefreshActivity(btn.GetComponent<SevenDayButtonHelper>().ButtonDay);
            }
            else
            {
                // Once the activity is closed, the empty page replaces the list area, but the
                // stored day and the tab captions still update.
                emptyPage.SetActive(true);
                contentBg.gameObject.SetActive(false);
            }

            day = btn.GetComponent<SevenDayButtonHelper>().ButtonDay;
            RefreshLabel();
        }


        public void RefreshUI()
        {
            // Example: day 3 selects buttons[2], and day 0 selects the first button.
            if (day == 0)
            {
                ChooseButton(buttons[0]);
            }
            else
            {
                ChooseButton(buttons[day - 1]);
            }
            genius.GetComponent<UISprite>().spriteName = GeniusUIUtil.GetGeniusIconSprite((int)Singleton<HappySevenDayManager>.Instance.HappySevenRewardID);
            genius.GetComponent<UIButton>().normalSprite = GeniusUIUtil.GetGeniusIconSprite((int)Singleton<HappySevenDayManager>.Instance.HappySevenRewardID);
            // TaskReceiveNum is counted out of 100, so 45 gives a fill of 0.45.
            fill.fillAmount = ((int)Singleton<HappySevenDayManager>.Instance.TaskReceiveNum)/100f;
			label_get.text = string.Format("已获得  [FFFF28FF]{0}[-][6DF144FF]/100[-]",Singleton<HappySevenDayManager>.Instance.TaskReceiveNum.ToString());
			// One button sprite is used only when the activity is closed but the seven-day event
			// is not. The other sprite is used in every other case.
			if(Singleton<HappySevenDayManager>.Instance.IsActivityClose&&!Singleton<HappySevenDayManager>.Instance.IsSevenDayClose)
			{
				btn_get.GetComponent<UISprite>().spriteName = "kuang_button_2_1";
				btn_get.GetComponent<UIButton>().normalSprite = "kuang_button_2_1";
			}
			else
			{
				btn_get.GetComponent<UISprite>().spriteName = "kuang_button_2_2";
				btn_get.GetComponent<UIButton>().normalSprite = "kuang_button_2_2";
			}
        }

        /// <summary>
        /// The tabs are told apart by their GameObject names. Any other name keeps the current type
        /// but still reloads the list and captions.
        /// </summary>
        private void ChooseToggle(GameObject btn)
        {
            if (btn.name == "toggle1")
            {
                CurrentType = SevenPageType.Normal;
            }
            else if (btn.name == "toggle2")
            {
                CurrentType = SevenPageType.Daily;
            }
            RefreshActivity(day);
            RefreshLabel();
        }

        /// <summary>
        /// Both tab highlights are turned off before the selected one is turned on. Opening the
        /// Daily tab hides that tab's new-marker, and RefreshNew recomputes the first tab's marker.
        /// </summary>
        private void RefreshLabel()
        {
            toggle1.GetComponent<ToggleButtonhelper>().SetActive(false);
            toggle2.GetComponent<ToggleButtonhelper>().SetActive(false);

            // Requires day to be one of the keys 1 to 7 filled in OnInitialize.
            label_toggle1.text = ActivityDic[day];
            label_toggle2.text = "每日福利";


            if (CurrentType == SevenPageType.Normal)
            {
                toggle1.GetComponent<ToggleButtonhelper>().SetActive(true);
            }
            else
            {
                toggle2.GetComponent<ToggleButtonhelper>().SetActive(true);
                toggle2_new.SetActive(false);
            }

            RefreshNew();
        }

        public void RefreshNew()
        {
            toggle1_new.SetActive(false);

            // The marker is shown when a task of the selected day is completed, not yet received,
            // and its open day is not later than the manager's current OpenDay.
            HappySevenActivityInfo inf = Singleton<HappySevenDayManager>.Instance.AllHappySevenActivityInfo.Find(t => t.OpenDay == day && t.IsCompleted && !t.IsReceived&&t.OpenDay <= Singleton<HappySevenDayManager>.Instance.OpenDay);
            if (inf != null)
            {
                toggle1_new.SetActive(true);
            }
        }

        //刷新 支线活动
        public void RefreshActivity(int day)
        {
            // Builds the list for the given day. In Normal it takes all of that day's tasks sorted
            // by TaskStateComparator; in Daily it takes the single entry from AllSevenDayDic for
            // that day.
            List<LoopItemData> m_ItemDataList = new List<LoopItemData>();

            
            List<BaseTaskInfo> activityList = new List<BaseTaskInfo>();
            if (CurrentType == SevenPageType.Normal)
            {
                List<HappySevenActivityInfo> activity = Singleton<HappySevenDayManager>.Instance.AllHappySevenActivityInfo.FindAll(t => t.OpenDay == day);
                activity.ForEach(t => activityList.Add(t));
                activityList.Sort(new TaskStateComparator<BaseTaskInfo>());
            }
            else
            {
                List<BaseTaskInfo> activity = new List<BaseTaskInfo>();
                activity.Add(Singleton<PurchaseActivityManager>.Instance.AllSevenDayDic[day]);
                activityList = activity;
            }

            


            // Each task is wrapped in a row data object. The scroll view then sets up its rows and
            // binds each one through OnInitActivitylData.
            for (int i = 0; i < activityList.Count; i++)
            {
                SingleSevenDayItemUI.SevenDayActivityItemData item = new SingleSevenDayItemUI.SevenDayActivityItemData(activityList[i]);
                m_ItemDataList.Add(item);
            }

            contentPanel.CommonInitOrReset(m_ItemDataList, OnInitActivitylData);
        }
        /// <summary>
        /// Scroll view callback: casts the row data back to SevenDayActivityItemData and passes its
        /// task to the row's SingleSevenDayItemUI.
        /// </summary>
        private void OnInitActivitylData(LoopItemObject activity, LoopItemData itemData)
        {
            SingleSevenDayItemUI.SevenDayActivityItemData mydata = itemData as SingleSevenDayItemUI.SevenDayActivityItemData;
            SingleSevenDayItemUI _widget = activity.widget.GetComponent<SingleSevenDayItemUI>();
            _widget.SetThisActivity(mydata.thisActivity);;
        }

    }
}
