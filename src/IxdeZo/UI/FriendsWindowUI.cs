/*
 * Friends window with tab buttons, where each button shows one of several serialized pages that
 * each carry a BaseSecondPage. Toggle buttons and pages are paired by array index. Clicking a
 * button highlights it, shows the page at the same index and refreshes it, while every other
 * button gets the plain sprite and every other page is hidden. Friend-related "Data" messages
 * refresh whichever page is visible. NewLogicManager events drive the "haveNew" markers on the
 * list and apply buttons.
 */
using System.Collections;
using System;
using UnityEngine;
using FensaVel;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class FriendsWindowUI : MMUIBaseWindow
    {

        /// <summary>
        /// Tab buttons, matched to pages by position and told apart by GameObject name in
        /// OnToggleButtonClick.
        /// </summary>
        [SerializeField]
        private GameObject[] toggleButtonList;

        /// <summary>
        /// Pages in the same order as toggleButtonList; each needs a BaseSecondPage component,
        /// because the code fetches it with no null check.
        /// </summary>
        [SerializeField]
        private GameObject[] PageList;

        GameObject btn_list;
        GameObject btn_apply;

        /// <summary>
        /// Index of the last selected tab, which RefreshUI uses to show the same page again.
        /// </summary>
        int PageIndex;

        public void Register(string type)
        {
            MessageManager.Instance.AddListener(EventHandler, type);

        }

        public void Obsolete()
        {

        }

        public void EventHandler(string key, Hashtable hash)
        {
            if (this.gameObject.activeSelf == true)
            {
                // Only these friend actions trigger a refresh, and only pages that are currently
                // active are refreshed, which in practice is the one page OnToggleButtonClick left
                // shown.
                if (key == "sendFriendRequest" || key == "addFriend" || key == "deleteFriend" || key == "searchFriend" || key == "receiveFriendCoin" || key == "sendFriendCoin" || key == "refreshRecFriendList" || key == "ignoreFriend")
                {
                    foreach (var go in PageList)
                    {
                        if (go.activeSelf)
                        {
                            go.GetComponent<BaseSecondPage>().RefreshUI();
                        }
                    }
                }
            }
        }

        public override void OnInitialize()
        {
            base.OnInitialize();

            for (int i = 0; i < toggleButtonList.Length; i++)
            {
                UIEventListener.Get(toggleButtonList[i]).onClick = OnToggleButtonClick;
            }

            // Subscribes to the "Data" channel once at initialize; OnDestroy removes the same
            // handler from the same channel.
            Register("Data");

            // Matches the unsubscribe in OnDestroy, so a destroyed window gets no more NewLogic
            // callbacks.
            NewLogicManager.Instance.NewLogicEvent += HandleNewLogicChange;

        }

        public override void OnDestroy()
        {
            MessageManager.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
            NewLogicManager.Instance.NewLogicEvent -= HandleNewLogicChange;

        }

        public override void LoadContent()
        {
            btn_list = MMUIHelper.FindDeepChild(gameObject, "btn_list").gameObject;
            btn_apply = MMUIHelper.FindDeepChild(gameObject, "btn_apply").gameObject;
        }


        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            // Each time the window opens it resets to the first tab and refreshes the new-item
            // markers.
            OnToggleButtonClick(toggleButtonList[0]);
            RefreshNewLogic();

            // Reports a user-behaviour event to the server with two fixed string arguments.
            ServerManager.Instance.UserBehavior("打开菜单", "好友");
        }

        public void RefreshUI()
        {
            OnToggleButtonClick(toggleButtonList[PageIndex]);
        }

        /// <summary>
        /// Buttons are matched by name, not by reference. If no name matches, pageIndex stays 0,
        /// page 0 is shown, and PageIndex keeps its old value. If several buttons share a name,
        /// each one gets the highlighted sprite and the last match chooses the page.
        /// </summary>
        public void OnToggleButtonClick(GameObject btn)
        {
            string name = btn.name;
            int pageIndex = 0;
            for (int i = 0; i < toggleButtonList.Length; i++)
            {
                if (toggleButtonList[i].name == name)
                {
                    pageIndex = i;

                    // Setting normalSprite together with spriteName keeps the button from
                    // switching back to its old sprite when its state changes.
                    toggleButtonList[i].GetComponent<UISprite>().spriteName = "shangcheng_button_1";
                    toggleButtonList[i].GetComponent<UIButton>().normalSprite = "shangcheng_button_1";
                    PageIndex = i;
                }
                else
                {
                    toggleButtonList[i].GetComponent<UISprite>().spriteName = "shangcheng_button_2";
                    toggleButtonList[i].GetComponent<UIButton>().normalSprite = "shangcheng_button_2";
                }
            }


            for (int i = 0; i < PageList.Length; i++)
            {
                if (i == pageIndex)
                {
                    PageList[i].gameObject.SetActive(true);
                    PageList[i].GetComponent<BaseSecondPage>().RefreshUI();
                }
                else
                {
                    PageList[i].gameObject.SetActive(false);
                }
            }
        }

        public void HandleNewLogicChange(string key)
        {
            if (key == "NewFriend")
            {
                RefreshNewLogic();
            }
        }

        /// <summary>
        /// The apply button's marker follows pending friend requests, and the list button's marker
        /// follows friend rewards waiting to be claimed. Each marker is looked up by name on every
        /// call.
        /// </summary>
        public void RefreshNewLogic()
        {
            if (NewLogicManager.Instance.HasNewApply)
            {
                //tishi
                MMUIHelper.FindDeepChild(btn_apply, "haveNew").gameObject.SetActive(true);

            }
            else
            {
                MMUIHelper.FindDeepChild(btn_apply, "haveNew").gameObject.SetActive(false);

            }

            if (NewLogicManager.Instance.HasFriendsReward)
            {
                //tishi
                MMUIHelper.FindDeepChild(btn_list, "haveNew").gameObject.SetActive(true);

            }
            else
            {
                MMUIHelper.FindDeepChild(btn_list, "haveNew").gameObject.SetActive(false);

            }
        }

    }
}
