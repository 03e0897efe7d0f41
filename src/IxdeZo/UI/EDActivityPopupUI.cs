/*
 * Runs the activity popup, with a column of buttons on the left, one for each activity the
 * activity manager currently lists, and a detail page on the right for the chosen one. Opening the
 * window rebuilds the button column, selects the first button and updates each button's
 * new-content marker. It then closes the popup if no activity is listed or the month card is not
 * open. Buttons and pages are created on first use and cached by button name, then hidden and
 * reused on later refreshes. A NewActivity event from the new-logic manager re-runs the marker
 * update for as long as the window exists.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using FensaVel;
using FensaVel.UI;
using IxdeZo.Data;
using XLua;

namespace IxdeZo.UI
{
    public class EDActivityPopupUI : MMUIBaseWindow
    {
        #region Components
        GameObject btn_close;

        Transform leftButton;
        Transform rightPage;
        [SerializeField]
        private GameObject buttonPrefab;

        /// <summary>
        /// Resource folder for page prefabs; each file name is page_ followed by the button name
        /// with its first four characters removed.
        /// </summary>
        private string pagesPath = "Activity/SecondPages/";

        /// <summary>
        /// Buttons shown by the latest refresh, in the manager's order; a button's index sets its
        /// vertical position.
        /// </summary>
        List<GameObject> currentButtons = new List<GameObject>();
        /// <summary>
        /// Every button created so far, keyed by ButtonName and kept across refreshes, so buttons
        /// are reused instead of instantiated again.
        /// </summary>
        private Dictionary<string, GameObject> buttonsDic = new Dictionary<string, GameObject>();

        /// <summary>
        /// Pages keyed by button name. A null value means the button has been chosen but its page
        /// is not instantiated yet; btn_triReward never gets one.
        /// </summary>
        private Dictionary<string, BaseSecondPage> btnPagesDic = new Dictionary<string, BaseSecondPage>();
        #endregion

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(this.EventHandler, type);
        }

        public void Obsolete()
        {
        }
        public void EventHandler(string key, Hashtable hash)
        {
        }

        /// <summary>
        /// The two containers found here must exist before RefreshUI and SetButtonAndPage parent
        /// buttons and pages under them.
        /// </summary>
        public override void LoadContent()
        {
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;

            leftButton = MMUIHelper.FindDeepChild(gameObject, "leftButton");
            rightPage = MMUIHelper.FindDeepChild(gameObject, "rightPage");
        }

        #region Events
        /// <summary>
        /// Both subscriptions made here are removed in OnDestroy; without that, the singletons
        /// would keep calling into a destroyed window.
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();

            Register("Data");

            Singleton<NewLogicManager>.Instance.NewLogicEvent += HandleNewLogicEvent;

            UIEventListener.Get(btn_close).onClick = ClosePage;
        }

        /// <summary>
        /// Only the NewActivity key triggers work; every other key is ignored.
        /// </summary>
        void HandleNewLogicEvent(string key)
        {
            if (key == "NewActivity")
            {
                RefreshNewLogic();
            }
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            // RefreshUI must run first, because RefreshNewLogic walks the currentButtons list that
            // RefreshUI builds. RefreshUI may already have closed the popup when no activity is
            // listed; the month-card check below can close it too.
            RefreshUI();
            RefreshNewLogic();
            if (!MonthCardManager.Instance.IsCardOpen)
            {
                MMUIManager.Instance.CloseWindow("EDActivityPopup");
            }
        }

        public override void OnWindowClose(Hashtable hash)
        {
            base.OnWindowClose(hash);
        }

        public override void OnDestroy()
        {
            Singleton<NewLogicManager>.Instance.NewLogicEvent -= HandleNewLogicEvent;
            Singleton<MessageManager>.Instance.RemoveListener(this.EventHandler, "Data");
        }
        #endregion

        #region Methods
        /// <summary>
        /// Hides every cached button, then rebuilds currentButtons from the manager's list,
        /// creating a button only for a ButtonName not seen before. Each new button is named after
        /// its ButtonName, which ChoosePage, SetButtonAndPage and RefreshNewLogic all match on.
        /// </summary>
        public void RefreshUI()
        {
            foreach (KeyValuePair<string, GameObject> item in buttonsDic)
            {
                item.Value.SetActive(false);
            }

            currentButtons.Clear();

            List<ActivityInfo> activityInfoList = Singleton<EDActivityManager>.Instance.GetShowActivity();
            for (int i = 0; i < activityInfoList.Count; i++)
            {
                var activity = activityInfoList[i];
                if (buttonsDic.ContainsKey(activity.ButtonName))
                {
                    currentButtons.Add(buttonsDic[activity.ButtonName]);
                }
                else
                {
                    GameObject button = UnityEngine.Object.Instantiate(buttonPrefab) as GameObject;
                    // Setting parent this way keeps the world transform, so the local scale is
                    // reset to one right after to undo any parent scaling.
                    button.transform.parent = leftButton;
                    button.transform.localScale = Vector3.one;

                    button.name = activity.ButtonName;
                    MMUIHelper.FindDeepChild<UILabel>(button, "Label").text = activity.ActivityName;
                    currentButtons.Add(button);
                    buttonsDic.Add(activityInfoList[i].ButtonName, button);
                    UIEventListener.Get(button).onClick = ChoosePage;
                }
            }

            for (int i = 0; i < currentButtons.Count; i++)
            {
                currentButtons[i].SetActive(true);
                // Buttons stack downward 80 units apart, starting at y=366: the first sits at 366,
                // the second at 286 and the fourth at 126.
                currentButtons[i].transform.localPosition = new Vector3(0, 366 - 80 * i, 0);
            }

            // The first listed activity is selected by default; an empty list closes the popup
            // instead of leaving an empty window.
            if (currentButtons.Count > 0)
            {
                ChoosePage(currentButtons[0]);
            }
            else
            {
                MMUIManager.Instance.CloseWindow("EDActivityPopup");
            }
        }

        /// <summary>
        /// Registers the button with a null page on first sight, hides every instantiated page, and
        /// resets all current buttons to the _1 sprite before marking the chosen one with _2.
        /// btn_triReward only gets that highlight and shows no page; every other button goes
        /// through SetButtonAndPage.
        /// </summary>
        public void ChoosePage(GameObject btn)
        {
            if (!btnPagesDic.ContainsKey(btn.name))
            {
                btnPagesDic.Add(btn.name, null);
            }
            foreach (KeyValuePair<string, BaseSecondPage> pair in btnPagesDic)
            {
                if (pair.Value != null)
                {
                    pair.Value.gameObject.SetActive(false);
                }
            }


            foreach (var item in currentButtons)
            {
                item.GetComponent<UISprite>().spriteName = "4.6_button_1";
                item.GetComponent<UIButton>().normalSprite = "4.6_button_1";
            }

            if (btn.name == "btn_triReward")
            {
                btn.GetComponent<UISprite>().spriteName = "4.6_button_2";
                btn.GetComponent<UIButton>().normalSprite = "4.6_button_2";
            }
            else
            {
                SetButtonAndPage(btn);
            }
        }

        private void SetButtonAndPage(GameObject btn)
        {
            btn.GetComponent<UISprite>().spriteName = "4.6_button_2";
            btn.GetComponent<UIButton>().normalSprite = "4.6_button_2";

            // Removes the first four characters, the btn_ prefix, so btn_fund becomes page_fund; a
            // name shorter than four characters would make Substring throw.
            string pageName = "page_" + btn.name.Substring(4, btn.name.Length - 4);

            // The page prefab is loaded and instantiated only the first time its button is chosen;
            // later selections reuse the cached instance.
            if (btnPagesDic[btn.name] == null)
            {
                GameObject page = UnityEngine.Object.Instantiate(ResourcesGetHelper.GetResource(this.pagesPath + pageName)) as GameObject;
                page.transform.parent = rightPage;
                page.transform.localPosition = Vector3.zero;
                page.transform.localScale = Vector3.one;
                page.GetComponent<BaseSecondPage>().SetPagePanelLayer();

                page.name = pageName;
                btnPagesDic[btn.name] = page.GetComponent<BaseSecondPage>();
            }

            var currentPage = btnPagesDic[btn.name];

            currentPage.gameObject.SetActive(true);
            // The activity data is looked up with the same button name used as the cache key. The
            // page then receives its dates before RefreshUI fills its content.
            currentPage.SetActivityInfo(Singleton<EDActivityManager>.Instance.AllActivityDic[btn.name]);
            currentPage.RefreshUI();
        }

        public void ClosePage(GameObject btn)
        {
            MMUIManager.Instance.CloseWindow("EDActivityPopup");
        }

        /// <summary>
        /// 刷新活动新逻辑部分
        /// </summary>
        public void RefreshNewLogic()
        {
            // Inactive buttons are skipped and keep their markers as they were. For each other
            // button, the haveNew child is shown when the matching new-logic flag is set, and a
            // name with no matching branch always has its marker hidden.
            foreach (GameObject item in currentButtons)
            {
                if (!item.activeSelf)
                {
                    continue;
                }
                GameObject newLogicGo = MMUIHelper.FindDeepChild(item, "haveNew").gameObject;
                if (item.name == "btn_sevenDay")
                {
                    newLogicGo.SetActive(Singleton<IxdeZo.Data.NewLogicManager>.Instance.HasNewSevenDay);
                }
                else if (item.name == "btn_firstBuy")
                {
                    newLogicGo.SetActive(Singleton<IxdeZo.Data.NewLogicManager>.Instance.HasNewFirstBuy);
                }
                else if (item.name == "btn_plate")
                {
                    newLogicGo.SetActive(Singleton<IxdeZo.Data.NewLogicManager>.Instance.HasNewPlate);
                }
                else if (item.name == "btn_sumDiamond")
                {
                    newLogicGo.SetActive(Singleton<IxdeZo.Data.NewLogicManager>.Instance.HasNewSumUp);
                }
                else if (item.name == "btn_dailyDiamond")
                {
                    newLogicGo.SetActive(Singleton<IxdeZo.Data.NewLogicManager>.Instance.HasNewDailyDiamond);
                }
                else if (item.name == "btn_privilegePlate")
                {
                    newLogicGo.SetActive(Singleton<IxdeZo.Data.NewLogicManager>.Instance.HasNewPrivilegePlate);
                }
                else if (item.name == "btn_purchaseBack")
                {
                    newLogicGo.SetActive(Singleton<IxdeZo.Data.NewLogicManager>.Instance.HasNewTotalPurchase);
                }
                else if (item.name == "btn_totalCost")
                {
                    newLogicGo.SetActive(Singleton<IxdeZo.Data.NewLogicManager>.Instance.HasNewTotalConsume);
                }
                else if (item.name == "btn_totalLogin")
                {
                    newLogicGo.SetActive(Singleton<IxdeZo.Data.NewLogicManager>.Instance.HasNewTotalLogin);
                }
                else if (item.name == "btn_fund")
                {
                    newLogicGo.SetActive(Singleton<IxdeZo.Data.NewLogicManager>.Instance.HasNewFund);
                }
                else if (item.name == "btn_powerRank")
                {
                    newLogicGo.SetActive(Singleton<IxdeZo.Data.NewLogicManager>.Instance.HasNewPowerRank);
                }
                else
                {
                    newLogicGo.SetActive(false);
                }
            }
        }

        #endregion

    }
}
