/*
 * Shows a player's info card and lets the user send that player a friend request. OnWindowOpen
 * takes the FriendInfo passed under "friend" and converts it to a PvpSimpleInfo for the shared
 * PlayerInfoItem widget. Apply sends the request through FriendsManager and then closes the popup.
 */
using System;
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class FriendApplyPopup : MMUIBaseWindow
    {
        //---------------------------w_UI  中对组件的映射---------------------------

        private PlayerInfoItem playerInfo;
        private GameObject btn_close;
        private GameObject btn_apply;

        //---------------------------自定义变量---------------------------
        private FriendInfo thisFriend;

        /// <summary>
        /// 加载的所有内容
        /// </summary>
        public override void LoadContent()
        {
            playerInfo = MMUIHelper.FindDeepChild<PlayerInfoItem>(this.gameObject, "playerInfo");
            btn_close = MMUIHelper.FindDeepChild(this.gameObject, "btn_close").gameObject;
            btn_apply = MMUIHelper.FindDeepChild(this.gameObject, "btn_apply").gameObject;
        }

        /// <summary>
        /// 初始化 UI 元素，所有组件都在这里添加事件响应
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_apply).onClick = Apply;
            UIEventListener.Get(btn_close).onClick = ClosePage;
        }
        /// <summary>
        /// 每次打开界面的时候要做的事
        /// </summary>
        /// <param name="hash"></param>
         
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            if (hash.Contains("friend"))
            {
                // Without a "friend" key, the FriendInfo from the previous open is reused.
                thisFriend = hash["friend"] as FriendInfo;
            }

            // Maps the friend's fields onto PvpSimpleInfo; positions with no matching FriendInfo
            // field are filled with 0, and an empty string goes to SetHeroInfo.
            PvpSimpleInfo info = new PvpSimpleInfo(thisFriend.UUID, thisFriend.Power, thisFriend.Name, thisFriend.HType, thisFriend.CurLevel, 0, thisFriend.CardType, thisFriend.Privilege, thisFriend.UpgradeLevel, 0, 0);
            playerInfo.SetHeroInfo(info, string.Empty);
        }

        public void ClosePage(GameObject btn)
        {
            Singleton<MMUIManager>.Instance.CloseWindow("FriendApplyPopup");
        }

        public void Apply(GameObject btn)
        {
            // The request is sent before the popup closes, and the same FriendInfo is passed on
            // unchanged.
            Singleton<FriendsManager>.Instance.SendFriendRequest(thisFriend);
            Singleton<MMUIManager>.Instance.CloseWindow("FriendApplyPopup");
        }
    }
}
