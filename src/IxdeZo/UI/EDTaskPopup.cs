/*
 * Runs the task popup, which has two tabs, daily and achievement, each with its own page object
 * and a count badge on its button. LoadContent caches the widgets and hooks both tab buttons to
 * ChooseButton, and OnInitialize subscribes to "Data" messages and wires the close button.
 * ChooseButton resets both buttons to the unselected sprite, highlights the clicked one, toggles
 * the pages and records the tab in PageLabel. Refresh then updates both badges and refreshes only
 * the page that PageLabel names. "ReceiveTask" and "SetTaskValue" messages rerun Refresh while the
 * popup is active.
 */
using UnityEngine;
using System;
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;
using IxdeZo.UI;

namespace IxdeZo.UI
{
    public class EDTaskPopup :MMUIBaseWindow
    {
        //---------------------------w_UI  中对组件的映射---------------------------
        private GameObject btn_daily;
        private GameObject btn_achievement;
        //提示
        private GameObject daily_tips;
        private GameObject achievement_tips;
        private UILabel label_tipsDaily;
        private UILabel label_tipsAchievement;
        //页面
        private GameObject page_daily;
        private GameObject page_achievement;

        private GameObject btn_close;
        //---------------------------自定义变量---------------------------
        private string PageLabel ;

        //---------------------------方法---------------------------
        public EDTaskPopup(): base()
        {

        }

        /// <summary>
        /// 所有UI都应该监听Data类型下的每个消息
        /// </summary>
        /// <param name="type"></param>
        public void Register(string type)
        {
            Singleton<IxdeZo.Data.MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {

        }

        /// <summary>
        /// 消息接受
        /// </summary>
        /// <param name="key"></param>
        /// <param name="hash"></param>
        public void EventHandler(String key, Hashtable hash)
        {
            // Only these two keys trigger a redraw; every other message on the "Data" channel is
            // ignored.
            if (key == "ReceiveTask"||key=="SetTaskValue")
            {
                if (this.gameObject.activeSelf)
                {
                    Refresh();
                }
            }
        }


        /// <summary>
        /// 初始化 UI 元素，所有组件都在这里添加事件响应
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            Register("Data");
            // btn_close is assigned in LoadContent, so this line relies on LoadContent having run
            // before OnInitialize.
            UIEventListener.Get(btn_close).onClick = ClosePage;

        }

        //加载是所有内容，就是对组件的赋值
        public override void LoadContent()
        {
            btn_daily = MMUIHelper.FindDeepChild(this.gameObject, "btn_daily").gameObject;
            btn_achievement = MMUIHelper.FindDeepChild(this.gameObject, "btn_achievement").gameObject;

            daily_tips = MMUIHelper.FindDeepChild(btn_daily, "tips").gameObject;
            label_tipsDaily = MMUIHelper.FindDeepChild<UILabel>(daily_tips, "label_tips");
            achievement_tips = MMUIHelper.FindDeepChild(btn_achievement, "tips").gameObject;
            label_tipsAchievement = MMUIHelper.FindDeepChild<UILabel>(achievement_tips, "label_tips");
            page_daily = MMUIHelper.FindDeepChild(this.gameObject, "page_daily").gameObject;
            page_achievement = MMUIHelper.FindDeepChild(this.gameObject, "page_achievement").gameObject;
            btn_close = MMUIHelper.FindDeepChild(this.gameObject, "btn_close").gameObject;

            // Both tabs share one handler, which tells them apart by GameObject name.
            UIEventListener.Get(btn_daily).onClick = ChooseButton;
            UIEventListener.Get(btn_achievement).onClick = ChooseButton;
        }



        /// <summary>
        /// 每次打开界面的时候要做的事
        /// </summary>
        /// <param name="hash"></param>
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // When the caller passes a "Page" key, the default tab is skipped, so the tab state
            // and page visibility from the previous open stay as they were.
            if (hash.Contains("Page")) return;
            //默认选择每日
            ChooseButton(btn_daily);
        }
      

        public override void OnWindowClose(Hashtable hash)
        {
            base.OnWindowClose(hash);
        }

        public override void OnDestroy()
        {
            Singleton<IxdeZo.Data.MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            // Unsubscribes before the base teardown, matching the "Data" type registered in
            // OnInitialize.
            base.OnDestroy();
        }

        /// <summary>
        /// 界面内的所有按钮响应都在这个区域添加
        /// </summary>
        //返回
        public void ClosePage(GameObject btn)
        {
            Singleton<MMUIManager>.Instance.CloseWindow("EDTaskPopup");
        }

        /// <summary>
        /// 两种高亮
        /// </summary>
        /// <param name="btn"></param>
        public void ChooseButton(GameObject btn)
        {
            // Both buttons are first reset to the "_2_2" sprite so that only the clicked tab ends
            // up with "_2_1"; normalSprite is set as well, so UIButton state changes do not swap
            // the old sprite back.
            btn_daily.GetComponent<UISprite>().spriteName ="4.1_button_2_2";
            btn_daily.GetComponent<UIButton>().normalSprite = "4.1_button_2_2";

            btn_achievement.GetComponent<UISprite>().spriteName = "4.1_button_2_2";
            btn_achievement.GetComponent<UIButton>().normalSprite ="4.1_button_2_2";

            //每日
            if (btn.name == "btn_daily")
            {
                PageLabel = "daily";
                btn_daily.GetComponent<UISprite>().spriteName = "4.1_button_2_1";
                btn_daily.GetComponent<UIButton>().normalSprite ="4.1_button_2_1";

                page_daily.gameObject.SetActive(true);
                page_achievement.gameObject.SetActive(false);
            }
            //成就
            else if (btn.name == "btn_achievement")
            {
                PageLabel = "achievement";
                btn_achievement.GetComponent<UISprite>().spriteName ="4.1_button_2_1";
                btn_achievement.GetComponent<UIButton>().normalSprite ="4.1_button_2_1";

                page_daily.gameObject.SetActive(false);
                page_achievement.gameObject.SetActive(true);
            }

            Refresh();
        }

        public  void Refresh()
        {
           // Badges are updated on every refresh, whichever tab is open, so both counts stay
           // current.
           RefreshTips();
           if (PageLabel == "daily")
           {
               page_daily.GetComponent<DailyTaskPageUI>().RefreshUI();
           }
           else
           {
               page_achievement.GetComponent<AchieveTaskPageUI>().RefreshUI();
           }

        }

        public void RefreshTips()
        {
            //成就
            if (Singleton<EDTaskManager>.Instance.AchievementAvailableNum != 0)
            {
                achievement_tips.gameObject.SetActive(true);
                label_tipsAchievement.text =Singleton<EDTaskManager>.Instance.AchievementAvailableNum.ToString();
            }
            else
            {
                achievement_tips.gameObject.SetActive(false);
            }

            //每日
            if (Singleton<EDTaskManager>.Instance.DailyAvailableNum != 0)
            {
                daily_tips.gameObject.SetActive(true);
                label_tipsDaily.text =Singleton<EDTaskManager>.Instance.DailyAvailableNum.ToString();
            }
            else
            {
                daily_tips.gameObject.SetActive(false);
            }

        }
    }
}
