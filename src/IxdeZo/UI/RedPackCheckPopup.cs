/*
 * Shows the current chat room's remaining red packets in a popup. When the window opens, RefreshUI
 * sets the title from the room name and rebuilds the loop scroll from ChatRoomDataManager's
 * RedPackResultList, wrapping each ChatLineData as a ChatLineScrollData. The scroll then calls
 * OnInitMemberData for each row it binds, which hands the line to that row's RedPackColumnUI.
 * LoadContent must have found the child widgets before OnInitialize wires the close button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class RedPackCheckPopup : MMUIBaseWindow
    {
        private GameObject closeBtn;
        private UILabel titleLabel;
        private LoopScrollView packScroll;

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(closeBtn).onClick = OnCloseBtnClick;
        }
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            RefreshUI();
        }
        public override void LoadContent()
        {
            titleLabel = MMUIHelper.FindDeepChild(this.gameObject, "titleLabel").gameObject.GetComponent<UILabel>();
            closeBtn = MMUIHelper.FindDeepChild(this.gameObject, "closebtn").gameObject;
            packScroll = MMUIHelper.FindDeepChild(this.gameObject, "redpackScroll").gameObject.GetComponent<LoopScrollView>();
        }
        void OnCloseBtnClick(GameObject btn)
        {
            MMUIManager.Instance.CloseWindow("RedPackCheckPopup");
        }
        public void RefreshUI()
        {
            titleLabel.text = ChatRoomDataManager.Instance.CurrentRoomData.RoomName + " 的剩余红包";
            RefreshResultScroll();
        }
        void RefreshResultScroll()
        {
            List<LoopItemData> iDataList = new List<LoopItemData>();
            List<ChatLineData> thisdata = ChatRoomDataManager.Instance.RedPackResultList;
            for (int i = 0; i < thisdata.Count; ++i)
            {
                ChatLineScrollData chatDataToScroll = new ChatLineScrollData(thisdata[i]);
                iDataList.Add(chatDataToScroll);
            }

            // CommonInitOrReset replaces the scroll's whole item set on each refresh, so an empty
            // result list gives an empty scroll.
            packScroll.gameObject.GetComponent<LoopScrollView>().CommonInitOrReset(iDataList, OnInitMemberData);
        }
        /// <summary>
        /// The cast expects the ChatLineScrollData items built by RefreshResultScroll. Any other
        /// item type yields null, and the next line would then throw.
        /// </summary>
        void OnInitMemberData(LoopItemObject member, LoopItemData itemData)
        {
            ChatLineScrollData chatWindowData = itemData as ChatLineScrollData;
            RedPackColumnUI script = member.widget.GetComponent<RedPackColumnUI>();
            script.InitializeChatColumn(chatWindowData.thisLine);
        }
    }
}
