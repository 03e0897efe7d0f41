/*
 * Drives the upgrade window. It shows the current hero's model with a body chosen from the upgrade
 * level, and labels everything for either the upgrade or the reborn path. It shows a task tab, an
 * intro tab, or a finished view once the manager reports IsMax. RefreshUI runs on every open, and
 * also when a "Data" message with an upgrade, reborn or fast-fight key arrives while the window is
 * active. pageName records the current tab so a refresh redraws only that tab, and PageSwitch
 * changes it. Tasks come from the manager's list, which is sorted and fed to the loop scroll view,
 * whose callback binds each row.
 */
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    public class UpgradeWindowUI : MMUIBaseWindow
    {
        /// <summary>
        /// Records the current tab; RefreshUI reads it to choose between redrawing the tasks and
        /// the intro page.
        /// </summary>
        string pageName = "upgradePage";

        GameObject btn_back;
        LoopScrollView upgradeTaskScrollView;

        GameObject btn_upgrade;
        GameObject btn_upgradePage;
        GameObject btn_detail;
		GameObject btn_rebornDetail;
		GameObject haveNew;

        GameObject unfinishContent;
        GameObject taskPage;
        GameObject introPage;

        GameObject finishContent;

        Wellavia.DragModel DragHeroModel;

        // 转生后各种提示显示方式不一样
        UILabel label_upgradeTips;

        GameObject testButton;
        GameObject testButton1;

        /// <summary>
        /// Models are named "Hero_" plus the numeric hero type; RefreshUI activates the one
        /// matching the current hero.
        /// </summary>
        [SerializeField]
        GameObject[] HeroModels;

        public UpgradeWindowUI() : base()
        {
        }

        public void Register(string type)
        {
            MessageManager.Instance.AddListener(this.EventHandler, type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Events are dropped while the window is hidden, and OnWindowOpen refreshes anyway. Keys
        /// other than the three listed are ignored.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (!this.gameObject.activeSelf)
                return;

            switch (key)
            {
                case "Upgrade_hero":
                case "Reborn_hero":
                case "FastFight":
                RefreshUI();
                    break;
            }
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            // Subscribes under "Data"; OnDestroy removes the same handler and key.
            this.Register("Data");
            // These handlers use buttons found by LoadContent, so those fields must be set by now.
            UIEventListener.Get(btn_back).onClick = ClosePage;
			UIEventListener.Get(btn_rebornDetail).onClick = delegate (GameObject go)
			{
				MMUIManager.Instance.OpenWindow("RevivalRulePopup");
			};

            // These two buttons call the manager's revival popup and upgrade success paths
            // directly.
            UIEventListener.Get(testButton).onClick = delegate (GameObject go)
            {
                UpgradeManager.Instance.ShowRevivalPopup();
            };
            
            UIEventListener.Get(testButton1).onClick = delegate (GameObject go)
            {
                UpgradeManager.Instance.WhenUpgradeSuccess();
            };
        }

        public override void LoadContent()
        {
            btn_back = MMUIHelper.FindDeepChild(gameObject, "btn_back").gameObject;
            upgradeTaskScrollView = MMUIHelper.FindDeepChild<LoopScrollView>(gameObject, "contentPanel");

            btn_upgrade = MMUIHelper.FindDeepChild(gameObject, "btn_upgrade").gameObject;
            btn_upgradePage = MMUIHelper.FindDeepChild(gameObject, "btn_upgradePage").gameObject;
            btn_detail = MMUIHelper.FindDeepChild(gameObject, "btn_detail").gameObject;
            btn_rebornDetail = MMUIHelper.FindDeepChild(gameObject, "btn_rebornDetail").gameObject;
			haveNew = MMUIHelper.FindDeepChild(gameObject, "haveNew").gameObject;
            unfinishContent = MMUIHelper.FindDeepChild(gameObject, "Content").gameObject;
            finishContent = MMUIHelper.FindDeepChild(gameObject, "EndContent").gameObject;
            taskPage = MMUIHelper.FindDeepChild(gameObject, "taskPage").gameObject;
            introPage = MMUIHelper.FindDeepChild(gameObject, "introPage").gameObject;
            DragHeroModel = MMUIHelper.FindDeepChild<Wellavia.DragModel>(gameObject, "HeroModelBg");

            label_upgradeTips = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_upgradeTips");

            testButton = MMUIHelper.FindDeepChild(gameObject, "testButton").gameObject;
            testButton1 = MMUIHelper.FindDeepChild(gameObject, "testButton1").gameObject;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            RefreshUI();

            // Each open starts on the task tab, but PageSwitch does nothing once IsMax is set.
            PageSwitch(btn_upgradePage);

            // Resets every model's rotation, undoing any drag from the previous opening.
            foreach (var a in HeroModels)
            {
                a.transform.localEulerAngles = new Vector3(0, -180, 0);
            }
        }

        public override void OnWindowClose(Hashtable hash)
        {
            base.OnWindowClose(hash);
        }

        public override void OnDestroy()
        {
            MessageManager.Instance.RemoveListener(this.EventHandler, "Data");
        }

        #region Data
        #endregion

        #region Event
        public void ClosePage(GameObject btn)
        {
            // Closing this window reopens the hero detail window.
            MMUIManager.Instance.CloseWindow("UpgradeWindow");
            MMUIManager.Instance.OpenWindow("HeroDetailWindow");
        }

        #endregion

        #region UI

        public void RefreshUI()
        {
            foreach (var a in HeroModels)
            {
                // Matches by name: a hero type whose value is 3 selects "Hero_3". Every other
                // model is hidden.
                if (a.name == "Hero_" +(int)User.Me.CurHero.HeroType)
                {
                    a.SetActive(true);
                    DragHeroModel.DragedModel = a;

                    FashionCptData data = FashionManager.Instance.GetFashionCptData(User.Me.CurHero);
                    // A body ID of 5 or more becomes 5. Otherwise it is replaced by
                    // currentLevel/2+1 using integer division, so level 3 gives 2.
                    data.bodyID = data.bodyID >= 5 ? 5 : ((int)UpgradeManager.Instance.currentLevel/2 + 1);

                    a.GetComponent<IxdeZo.Fashion.FashionCpt>().SetFashion (data, 0);
                }
                else
                {
                    a.SetActive(false);
                }
            }

            // Assigning onClick replaces the previous handler, so repeated refreshes don't stack
            // calls.
            UIEventListener.Get(btn_upgrade).onClick = delegate (GameObject go) 
            {
                UpgradeManager.Instance.GoUpgrade();
            };

			if (NewLogicManager.Instance.IsUpgradeAvailable) 
			{
				haveNew.gameObject.SetActive (true);
			}
			else 
			{
				haveNew.gameObject.SetActive (false);
			}

            // Upgrade mode hides the reborn rules button. Any other target type is treated as
            // reborn and gets its own labels and tip.
            if (UpgradeManager.Instance.TargetType == UpgradeType.Upgrade)
            {
                btn_rebornDetail.gameObject.SetActive(false);
                MMUIHelper.FindDeepChild<UILabel>(btn_upgrade, "label_upgrade").text = Localization.Get("rebulid");
                MMUIHelper.FindDeepChild<UILabel>(btn_upgradePage, "Label").text = Localization.Get("upgradeTask");
                MMUIHelper.FindDeepChild<UILabel>(btn_detail, "Label").text = Localization.Get("upgradeIntro");
                label_upgradeTips.text = "完成以下所有转职任务才能转职";
            }
            else
            {
                btn_rebornDetail.gameObject.SetActive(true);
                MMUIHelper.FindDeepChild<UILabel>(btn_upgrade, "label_upgrade").text = Localization.Get("reborn");
                MMUIHelper.FindDeepChild<UILabel>(btn_upgradePage, "Label").text = Localization.Get("rebornTask");
                MMUIHelper.FindDeepChild<UILabel>(btn_detail, "Label").text = Localization.Get("heroTypeIntro");
                label_upgradeTips.text = "完成以下所有转生任务才能转生";

            }


            // At max, the finished view replaces the tabs and the new badge is forced off. The tab
            // buttons get no handlers on this path.
            if (UpgradeManager.Instance.IsMax)
            {
                finishContent.gameObject.SetActive(true);
                unfinishContent.gameObject.SetActive(false);
				haveNew.gameObject.SetActive (false);
            }
            else
            {
                UIEventListener.Get(btn_upgradePage).onClick = this.PageSwitch;
                UIEventListener.Get(btn_detail).onClick = this.PageSwitch;

                finishContent.gameObject.SetActive(false);
                unfinishContent.gameObject.SetActive(true);
                // Redraws only the tab recorded in pageName.
                if (pageName == "upgradePage")
                {
                    RefreshTask();
                }
                else
                {
                    introPage.GetComponent<IntroPageUI>().RefreshUI();
                }

            }
        }

        public void PageSwitch(GameObject btn)
        {
            if (UpgradeManager.Instance.IsMax)
            {
                return;
            }

            taskPage.gameObject.SetActive(false);
            introPage.gameObject.SetActive(false);

            // Both tabs are reset to one sprite, then the chosen tab gets the other. Setting
            // UIButton.normalSprite too keeps NGUI from restoring the old sprite when the button
            // state changes.
            btn_upgradePage.GetComponent<UISprite>().spriteName = "4.1_button_2_2";
            btn_upgradePage.GetComponent<UIButton>().normalSprite = "4.1_button_2_2";
            btn_detail.GetComponent<UISprite>().spriteName = "4.1_button_2_2";
            btn_detail.GetComponent<UIButton>().normalSprite = "4.1_button_2_2";

            // Any button not named btn_upgradePage opens the intro tab.
            if (btn.name=="btn_upgradePage")
            {
                btn_upgradePage.GetComponent<UISprite>().spriteName = "4.1_button_2_1";
                btn_upgradePage.GetComponent<UIButton>().normalSprite = "4.1_button_2_1";
                taskPage.gameObject.SetActive(true);

                RefreshTask();
                pageName = "upgradePage";
            }
            else
            {
                btn_detail.GetComponent<UISprite>().spriteName = "4.1_button_2_1";
                btn_detail.GetComponent<UIButton>().normalSprite = "4.1_button_2_1";
                introPage.gameObject.SetActive(true);
                introPage.GetComponent<IntroPageUI>().RefreshUI();
                pageName = "introPage";
            }
        }

        public void RefreshTask()
        {
            List<LoopItemData> list = new List<LoopItemData>();

            List<UpgradeTaskInfo> upgradeTaskList = UpgradeManager.Instance.CurrentUpgradeTaskList;

            // Sorts the manager's list in place, so its order also changes for any other code
            // using that list.
            upgradeTaskList.Sort(new TaskStateComparator<UpgradeTaskInfo>());

            for (int i = 0; i < upgradeTaskList.Count; i++)
            {
                UpgradeTaskItem.TaskItemData task = new UpgradeTaskItem.TaskItemData(upgradeTaskList[i]);
                list.Add(task);
            }

            // The scroll view calls OnInitDailyTasklData to bind each item's data to its row.
            upgradeTaskScrollView.CommonInitOrReset(list, this.OnInitDailyTasklData);
        }

        // 回调
        void OnInitDailyTasklData(LoopItemObject upgradetask, LoopItemData itemData)
        {
            // Items are expected to be TaskItemData; the as-cast yields null for any other type.
            UpgradeTaskItem.TaskItemData task = itemData as UpgradeTaskItem.TaskItemData;
            UpgradeTaskItem upgradeTaskItem = upgradetask.widget.GetComponent<UpgradeTaskItem>();
            upgradeTaskItem.SetThisTaskInfo(task.UpgradeTaskData);
        }

        #endregion
    }
}
