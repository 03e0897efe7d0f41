using IxdeZo.Data;
using FensaVel.UI;
using FensaVel;
using UnityEngine;
using DG.Tweening;
using Pathfinding.Serialization.JsonFx;
using IxdeZo.Utils;
using IxdeZo.Stage;
using System.Collections.Generic;
using System.Collections;
using System;
namespace IxdeZo.UI
{
    /// <summary>
    /// Chat window: room list and room or guild chat in one panel, plus an emoticon panel paged 12
    /// per page in a 6x2 grid. Reacts to "Data" events cast through MessageManager.
    /// </summary>
    public class ChatRoomBaseWindowUI : MonoBehaviour
    {
        private GameObject closeButton;
        private GameObject roomListButton;
        private LoopScrollView roomScroll;
        private GameObject roomParent;

        private UIInput inputField;
        private GameObject sendButton;
        private LoopScrollView chatScroll;
        private GameObject chatParent;
        private GameObject roomChoosePart;
        private GameObject chatLinePart;
        private GameObject currentRoomnameLabel;
        private GameObject arrow;
        private GameObject rarrow;
        private GameObject guildChatButton;
        private GameObject guildChatHaveNewTag;
        private UILabel guildChatNewCountLabel;

        private GameObject chatMainPanel;
        private GameObject extraPanel;

        private GameObject sendRedPackBtn;
        private GameObject checkAllRedPackBtn;
        private GameObject pageUpBtn;
        private GameObject pageDownBtn;
        private GameObject emotionBtn;
        private GameObject voiceBtn;

        private GameObject emoBar;
        public GameObject EmotionPrefeb;

        private GameObject topPanel;
        private bool isExtraPanelOpen;

        private List<GameObject> roomColumnList = new List<GameObject>();
        private List<GameObject> chatColumnList = new List<GameObject>();

        private Vector3 ExtraStateMainChatPosition = new Vector3(0, 262f, 0);
        private Vector3 NormalStateMainChatPosition = new Vector3(0, -17f, 0);
        public Vector3 ScrollOffSet = Vector3.zero;
        private List<GameObject> EmotionObjectList = new List<GameObject>();
        private int emoPageTag = 1;
        private int totalEmoPageCount = 1;


        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {

        }

        /// <summary>
        /// Each key is checked on its own, so one call acts on at most the first matching key.
        /// "ChooseEmotion" returns early on the cap or the placeholder.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (key == "RefreshChatRoom" && base.gameObject.activeSelf)
            {
                RefreshChatRoomUI();
            }

            if (key == "JoinGuildRoom")
            {
                guildChatButton.transform.FindChild("gclabel").gameObject.GetComponent<UILabel>().text = "返回";
                Singleton<ChatRoomDataManager>.Instance.isInGuildRoom = true;
            }

            if (key == "ExitGuildRoom")
            {
                guildChatButton.transform.FindChild("gclabel").gameObject.GetComponent<UILabel>().text = "帮会频道";
                Singleton<ChatRoomDataManager>.Instance.isInGuildRoom = false;
            }

            if (key == "ChooseEmotion")
            {
                // Insertion is refused once the input already holds 5 emoticons, so the field
                // never goes over the send limit of 5.
                if (Singleton<ChatRoomDataManager>.Instance.CountEmotion(inputField.value) >= 5)
                {
                    MessageHelper.ShowShortMessage("发送的表情数量不能超过5个！");
                    return;
                }
                string insertEmotion = hash["newValue"].ToString();
                // While the label still shows the hint text, the emoticon replaces it rather than
                // being appended to it.
                if (inputField.label.text == "    点此输入聊天内容")
                {
                    inputField.value = insertEmotion;
                    return;
                }
                else
                    inputField.value = inputField.value + insertEmotion;
            }

            if (key == "SetOffset")
            {
                // The hash value is cast straight to float, so the sender must box a float; a
                // boxed double or int throws InvalidCastException.
                float offsetY = (float)hash["newValue"];
                this.ScrollOffSet = new Vector3(0, offsetY, 0);
            }
        }
        /// <summary>
        /// All lookups must run before the listeners below, because UIEventListener.Get needs the
        /// found objects.
        /// </summary>
        private void Awake()
        {
            LoadContent();
            Register("Data");
            UIEventListener.Get(roomListButton).onClick = OnShowRoomListButtonClick;
            UIEventListener.Get(closeButton).onClick = OnCloseButtonClick;
            UIEventListener.Get(sendButton).onClick = OnSendChatLineButtonClick;
            UIEventListener.Get(guildChatButton).onClick = OnGuildChatButtonClick;

            UIEventListener.Get(pageUpBtn).onClick = OnPageUpButtonClick;
            UIEventListener.Get(pageDownBtn).onClick = OnPageDownButtonClick;
            UIEventListener.Get(emotionBtn).onClick = OnEmotionButtonClick;
            UIEventListener.Get(voiceBtn).onClick = OnVoiceButtonClick;
            UIEventListener.Get(sendRedPackBtn).onClick = OnSendRedPackButtonClick;
            UIEventListener.Get(checkAllRedPackBtn).onClick = OnCheckRedPackButtonClick;
        }

        void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
        }

        public void Open()
        {
            // The second call finds the counts equal and only recomputes the page count; emoticons
            // are rebuilt only when the count changes.
            GenerateAllEmotionPrefeb();
            IxdeZo.Utils.Singleton<StageShell>.Instance.OnChatRoomShow();
            GenerateAllEmotionPrefeb();
            RefreshChatRoomUI();
        }

        private void LoadContent()
        {
            closeButton = MMUIHelper.FindDeepChild(base.gameObject, "btn_Close").gameObject;
            roomListButton = MMUIHelper.FindDeepChild(base.gameObject, "btn_RoomList").gameObject;
            roomParent = MMUIHelper.FindDeepChild(base.gameObject, "RoomParent").gameObject;
            roomScroll = MMUIHelper.FindDeepChild<LoopScrollView>(base.gameObject, "RoomListScroll");
            chatScroll = MMUIHelper.FindDeepChild<LoopScrollView>(base.gameObject, "ChatScroll");

            inputField = MMUIHelper.FindDeepChild<UIInput>(base.gameObject, "InputField");
            sendButton = MMUIHelper.FindDeepChild(base.gameObject, "btn_Send").gameObject;
            chatParent = MMUIHelper.FindDeepChild(base.gameObject, "ChatLineParent").gameObject;
            roomChoosePart = MMUIHelper.FindDeepChild(base.gameObject, "RoomChooseBg").gameObject;
            chatLinePart = MMUIHelper.FindDeepChild(base.gameObject, "ChatBg").gameObject;
            currentRoomnameLabel = MMUIHelper.FindDeepChild(base.gameObject, "RoomnameLabel").gameObject;
            arrow = MMUIHelper.FindDeepChild(base.gameObject, "arrow").gameObject;
            rarrow = MMUIHelper.FindDeepChild(base.gameObject, "rarrow").gameObject;
            guildChatButton = MMUIHelper.FindDeepChild(base.gameObject, "btn_GuildChat").gameObject;
            guildChatHaveNewTag = MMUIHelper.FindDeepChild(base.gameObject, "guildChatHaveNew").gameObject;
            guildChatNewCountLabel = MMUIHelper.FindDeepChild<UILabel>(guildChatHaveNewTag, "newGuildMsgCountLabel");

            // emotion
            emotionBtn = MMUIHelper.FindDeepChild(base.gameObject, "emotionMsg").gameObject;
            chatMainPanel = MMUIHelper.FindDeepChild(base.gameObject, "chatPanel").gameObject;
            extraPanel = MMUIHelper.FindDeepChild(base.gameObject, "extraPanel").gameObject;
            sendRedPackBtn = MMUIHelper.FindDeepChild(base.gameObject, "sendRedPackBtn").gameObject;
            checkAllRedPackBtn = MMUIHelper.FindDeepChild(base.gameObject, "checkAllRedPackBtn").gameObject;
            pageUpBtn = MMUIHelper.FindDeepChild(base.gameObject, "pageUpBtn").gameObject;
            pageDownBtn = MMUIHelper.FindDeepChild(base.gameObject, "pageDownBtn").gameObject;
            voiceBtn = MMUIHelper.FindDeepChild(base.gameObject, "voiceMsg").gameObject;

            emoBar = MMUIHelper.FindDeepChild(base.gameObject, "emoBar").gameObject;
            topPanel = MMUIHelper.FindDeepChild(base.gameObject, "TopColumn").gameObject;

            // hide new message hint
            guildChatHaveNewTag.SetActive(false);
        }

        public void GenerateAllEmotionPrefeb()
        {
            List<EmotionBaseInfo> EmoInfoList = MonoSingleton<LocalData>.Instance.EmotionInfoList;
            // The list is rebuilt only when the count differs. After Clear the old instances stay
            // under emoBar and are never destroyed.
            if (EmotionObjectList.Count != EmoInfoList.Count)
            {
                EmotionObjectList.Clear();
                for (int i = 0; i < EmoInfoList.Count; i++)
                {
                    GameObject tempPrefeb = GameObject.Instantiate(EmotionPrefeb) as GameObject;
                    tempPrefeb.GetComponent<chatRoomEmotionPrefebCtrl>().Init(EmoInfoList[i]);

                    // Grid of 6 columns by 2 rows per page, 90 units apart; item 13 (i = 13) gets
                    // x = 1, y = 0, the same slot on page 2 as item 1.
                    int xIndex = i % 6;
                    int yIndex = (i / 6) % 2;
                    tempPrefeb.transform.parent = emoBar.transform;
                    tempPrefeb.name = EmoInfoList[i].PrefebName;

                    tempPrefeb.transform.localPosition = new Vector3(135f + xIndex * 90f, 4 - yIndex * 90, 0);
                    tempPrefeb.transform.localScale = new Vector3(1f, 1f, 1f);
                    EmotionObjectList.Add(tempPrefeb);
                }
            }
            // Integer division plus one. With 24 emoticons this gives 3, so the last page is
            // empty; with 0 emoticons it gives 1.
            totalEmoPageCount = EmoInfoList.Count / 12 + 1;
        }

        private void OnShowRoomListButtonClick(GameObject button)
        {
            // The first click switches from the room list to the room view; later clicks fetch the
            // room list again from the server.
            if (!Singleton<ChatRoomDataManager>.Instance.isInChatRoom)
            {
                Singleton<ChatRoomDataManager>.Instance.isInChatRoom = true;
                Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshChatRoom");
            }
            else
            {
                isExtraPanelOpen = false;
                Singleton<ChatRoomDataManager>.Instance.GetRoomListDataFromServer();
            }
        }

        private void OnCloseButtonClick(GameObject button)
        {
            base.gameObject.SetActive(false);
            IxdeZo.Utils.Singleton<StageShell>.Instance.OnChatRoomClose();
            Singleton<MessageManager>.Instance.CastEvent("Data", "CloseChatRoomUI");
        }

        private void OnSendChatLineButtonClick(GameObject button)
        {
            // The label text is read rather than inputField.value, so an untouched field yields
            // the hint string, which is caught further down.
            string content = inputField.label.text;
            // Only spaces are stripped for the emptiness test; content made only of newlines or
            // tabs gets past it.
            string trimmedContent = content.Replace(" ", string.Empty);
            if (string.IsNullOrEmpty(trimmedContent))
            {
                return;
            }
            string newContent = Singleton<RandomNameManager>.Instance.CopeWithForbiddenWord(content);
            int serverID = 1;
            string name = User.Me.CurHero.HeroName;
            string uuid = User.Me.CurHero.HeroUUID;
            newContent = newContent.Replace("\n", string.Empty);
            // When the label still holds the hint, nothing is sent, but the field is still cleared
            // below.
            if (newContent != "    点此输入聊天内容")
            {
                // Strictly greater than 5 here, while insertion stops at 5 or more, so typed text
                // can reach exactly 5.
                if (Singleton<ChatRoomDataManager>.Instance.CountEmotion(newContent) > 5)
                {
                    MessageHelper.ShowShortMessage("发送的表情数量不能超过5个！");
                    return;
                }
                // Blocked only when the text matches both of the last two sent lines, so the third
                // identical line in a row is refused and the second is allowed.
                if (newContent == Singleton<ChatRoomDataManager>.Instance.p2chatline && newContent == Singleton<ChatRoomDataManager>.Instance.p1chatline)
                {
                    MessageHelper.ShowShortMessage("请勿多次重复发送相同内容！");
                    return;
                }
                if (User.Me.CurHero.CurLevel < MonoSingleton<UniData>.Instance.MinChatLevel)
                {
                    MessageHelper.ShowShortMessage("角色必须至少达到" + MonoSingleton<UniData>.Instance.MinChatLevel + "级才能在频道发言！");
                    return;
                }
                ChatLineData chatLine = new ChatLineData(name, serverID, newContent, uuid, MonoSingleton<ServerManager>.Instance.CurrentServerTime, Singleton<ChatRoomDataManager>.Instance.isInGuildRoom, User.Me.CurHero.HeroType);
                Singleton<ChatRoomDataManager>.Instance.SendAChatMessage(chatLine);
                // Shift the history only after a send, so refused lines don't count as repeats.
                Singleton<ChatRoomDataManager>.Instance.p2chatline = Singleton<ChatRoomDataManager>.Instance.p1chatline;
                Singleton<ChatRoomDataManager>.Instance.p1chatline = newContent;
            }
            inputField.value = string.Empty;
        }

        private void OnPageUpButtonClick(GameObject button)
        {
            // Page up stops at page 1; page down below wraps from the last page back to 1.
            if (emoPageTag > 1)
            {
                TurnToEmoPage(emoPageTag - 1);
            }
            else
            {
                TurnToEmoPage(1);
            }
        }

        private void OnPageDownButtonClick(GameObject button)
        {
            if (emoPageTag < totalEmoPageCount)
            {
                TurnToEmoPage(emoPageTag + 1);
            }
            else
            {
                TurnToEmoPage(1);
            }
        }

        private void OnEmotionButtonClick(GameObject button)
        {
            if (isExtraPanelOpen)
            {
                CloseExtraPanel();
            }
            else
            {
                ShowExtraPanel();
            }
        }
        private void OnVoiceButtonClick(GameObject button)
        {
            MessageHelper.ShowShortMessage("本功能尚未开放, 敬请期待！");
        }

        private void OnSendRedPackButtonClick(GameObject button)
        {
            if (MonoSingleton<UniData>.Instance.IsRedPackPartOpen)
            {
                Singleton<MMUIManager>.Instance.OpenWindow("RedPackSendPopup");
            }
            else
            {
                MessageHelper.ShowShortMessage("本功能尚未开放, 敬请期待！");
            }
        }

        private void OnCheckRedPackButtonClick(GameObject button)
        {
            if (MonoSingleton<UniData>.Instance.IsRedPackPartOpen)
            {
                Singleton<ChatRoomDataManager>.Instance.CheckRedPackRemain();
            }
            else
            {
                MessageHelper.ShowShortMessage("本功能尚未开放, 敬请期待！");
            }
        }

        private void OnGuildChatButtonClick(GameObject button)
        {
            if (!Singleton<ChatRoomDataManager>.Instance.isInGuildRoom)
            {
                if (!Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.IsInGuild)
                {
                    MessageHelper.ShowShortMessage("加入一个帮会才能使用帮会频道");
                    return;
                }
                Singleton<ChatRoomDataManager>.Instance.EnterGuildRoom();
            }
            else
            {
                // Leaving the guild channel goes back to the last room when there is one;
                // otherwise it behaves like the room-list button.
                if (Singleton<ChatRoomDataManager>.Instance.CurrentRoomData != null)
                {
                    Singleton<ChatRoomDataManager>.Instance.EnterARoom(Singleton<ChatRoomDataManager>.Instance.CurrentRoomData.ID);
                    return;
                }
                if (!Singleton<ChatRoomDataManager>.Instance.isInChatRoom)
                {
                    Singleton<ChatRoomDataManager>.Instance.isInChatRoom = true;
                    Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshChatRoom");
                }
                else
                {
                    Singleton<ChatRoomDataManager>.Instance.GetRoomListDataFromServer();
                }
            }
        }

        /// <summary>
        /// Input submit path; the button argument is unused, so null is passed.
        /// </summary>
        public void OnSubmit()
        {
            OnSendChatLineButtonClick(null);
        }

        public void RefreshChatRoomUI()
        {
            if (Singleton<ChatRoomDataManager>.Instance.isInChatRoom) // in a specific room
            {
                // Both parts are enabled first and then one is hidden, so only the needed part
                // ends up visible.
                roomChoosePart.SetActive(true);
                chatLinePart.SetActive(true);
                arrow.SetActive(true);
                rarrow.SetActive(false);
                HideRoomListPart();
                RefreshChatContentScroll();
                ResetInputFieldHint();
            }
            else // in room list
            {
                roomChoosePart.SetActive(true);
                chatLinePart.SetActive(true);
                HideChatPart();
                arrow.SetActive(false);
                rarrow.SetActive(true);
                RefreshRoomListScroll();
            }
            // CurrentRoomData is dereferenced without a check, unlike in OnGuildChatButtonClick.
            currentRoomnameLabel.GetComponent<UILabel>().text = Singleton<ChatRoomDataManager>.Instance.CurrentRoomData.RoomName;

            if (!Singleton<ChatRoomDataManager>.Instance.isInGuildRoom)
            {
                guildChatButton.transform.FindChild("gclabel").gameObject.GetComponent<UILabel>().text = "帮会频道";
            }
            else
            {
                guildChatButton.transform.FindChild("gclabel").gameObject.GetComponent<UILabel>().text = "返回";
            }

            int guildUnreadMsgCount = 0;
            DateTime lastTime = Singleton<ChatRoomDataManager>.Instance.GuildChatLastTime;
            // Unread means sent after the stored guild-read time by someone other than this hero;
            // the badge shows only outside the guild channel.
            foreach (ChatLineData line in Singleton<ChatRoomDataManager>.Instance.CurrentGuildChatLineDataList) // in guild chat
            {
                if (line.SendTime > lastTime && line.SenderUUID != User.Me.CurHero.HeroUUID)
                {
                    guildUnreadMsgCount++;
                }
            }
            guildChatHaveNewTag.SetActive(false);
            if (guildUnreadMsgCount > 0 && !Singleton<ChatRoomDataManager>.Instance.isInGuildRoom)
            {
                guildChatHaveNewTag.SetActive(true);
                guildChatNewCountLabel.text = guildUnreadMsgCount.ToString();
            }
        }

        private void HideChatPart()
        {
            chatLinePart.SetActive(false);
        }

        private void HideRoomListPart()
        {
            roomChoosePart.SetActive(false);
        }

        private void RefreshRoomListScroll()
        {
            if (!base.gameObject.activeSelf)
            {
                return;
            }
            List<LoopItemData> columns = new List<LoopItemData>();
            List<ChatRoomData> datas = new List<ChatRoomData>();
            datas = Singleton<ChatRoomDataManager>.Instance.CurrentChatRoomDataList;
            // Rooms are paired two per row. An odd count adds a last row holding only the final
            // room; with zero rooms the even branch adds no rows.
            if (datas.Count % 2 == 0)
            {
                for (int i = 0; i < datas.Count / 2; i++)
                {
                    RoomColumnScrollData roomColumn = new RoomColumnScrollData(datas[2 * i], datas[2 * i + 1]);
                    columns.Add(roomColumn);
                }
            }
            else
            {
                for (int i = 0; i < datas.Count / 2; i++)
                {
                    RoomColumnScrollData roomColumn = new RoomColumnScrollData(datas[2 * i], datas[2 * i + 1]);
                    columns.Add(roomColumn);
                }
                RoomColumnScrollData singleColumn = new RoomColumnScrollData(datas[datas.Count - 1]);
                columns.Add(singleColumn);
            }
            roomScroll.CommonInitOrReset(columns, OnInitRoomsInScrollData);
        }
        private void OnInitRoomsInScrollData(LoopItemObject roomColumn, LoopItemData itemData)
        {
            RoomColumnScrollData roomColumnData = itemData as RoomColumnScrollData;
            ChatRoomColumn script = roomColumn.widget.GetComponent<ChatRoomColumn>();
            // A null right room marks the single-room last row from RefreshRoomListScroll.
            if (roomColumnData.rightRoomData != null)
            {
                script.InitializeChatRoomColumn(roomColumnData.leftRoomData, roomColumnData.rightRoomData);
            }
            else
            {
                script.InitializeChatRoomColumn(roomColumnData.leftRoomData);
            }
        }

        private void RefreshChatContentScroll()
        {
            List<LoopItemData> lines = new List<LoopItemData>();
            List<ChatLineData> datas = new List<ChatLineData>();
            datas = Singleton<ChatRoomDataManager>.Instance.CurrentChatLineDataList;
            if (Singleton<ChatRoomDataManager>.Instance.isInGuildRoom)
            {
                datas = Singleton<ChatRoomDataManager>.Instance.CurrentGuildChatLineDataList;
                // Opening the guild view stamps the read time, which clears the unread count on
                // the next refresh.
                Singleton<ChatRoomDataManager>.Instance.SaveGuildChatLastTime();
            }
            for (int i = 0; i < datas.Count; i++)
            {
                ChatLineScrollData chatColumn = new ChatLineScrollData(datas[i]);
                lines.Add(chatColumn);
            }
            // Lines are reversed so the newest comes first in the scroll, which is initialized
            // with the extra true flag below.
            lines.Reverse();

            #region Calculate Offset
            // calculate offset so that the bottom chatline is shown
            if (datas.Count > 0) // if there are chatHistory
            {
                ChatLineData lastchatline = datas[datas.Count - 1]; // get the last chatline 
                // A throwaway row is built only to measure the height of the newest line; the
                // start offset is that height less 50, e.g. 130 gives 80.
                GameObject tempChatLine = GameObject.Instantiate(chatScroll.itemPrefab) as GameObject;
                tempChatLine.GetComponent<ChatColumn>().InitializeChatColumn(lastchatline);
                float hei = tempChatLine.GetComponent<UISprite>().height - 50;
                ScrollOffSet = new Vector3(0, hei, 0);
                Destroy(tempChatLine);
            }
            // With no lines, the previous ScrollOffSet (maybe set by "SetOffset") is reused.
            chatScroll.StartOffset = ScrollOffSet;
            #endregion

            chatScroll.CommonInitOrReset(lines, OnInitChatsInScrollData, true);
        }
        private void OnInitChatsInScrollData(LoopItemObject chatColumn, LoopItemData itemData)
        {
            ChatLineScrollData chatColumnData = itemData as ChatLineScrollData;
            ChatColumn script = chatColumn.widget.GetComponent<ChatColumn>();
            script.InitializeChatColumn(chatColumnData.thisLine);
        }



        private void ResetInputFieldHint()
        {
            inputField.label.text = "    点此输入聊天内容";
        }

        public void ShowExtraPanel()
        {
            TurnToEmoPage(1);
            extraPanel.SetActive(true);
            chatMainPanel.transform.localPosition = ExtraStateMainChatPosition;
            Debug.Log("top: " + topPanel.transform.position.y);
            Debug.Log("bottom" + inputField.gameObject.transform.position);
            // The emoticon thresholds are stored on ChatRoomDataManager and swapped together with
            // the panel position.
            Singleton<ChatRoomDataManager>.Instance.EmotionTopThreshold = 0.31f;
            Singleton<ChatRoomDataManager>.Instance.EmotionBottomThreshold = -0.3f;

            emotionBtn.GetComponent<UISprite>().spriteName = "7.3_button_4_2";
            emotionBtn.GetComponent<UIButton>().normalSprite = "7.3_button_4_2";

            isExtraPanelOpen = true;
        }
        public void CloseExtraPanel()
        {
            extraPanel.SetActive(false);
            chatMainPanel.transform.localPosition = NormalStateMainChatPosition;
            Singleton<ChatRoomDataManager>.Instance.EmotionTopThreshold = -0.125f;
            Singleton<ChatRoomDataManager>.Instance.EmotionBottomThreshold = -0.8f;

            emotionBtn.GetComponent<UISprite>().spriteName = "7.3_button_4_1";
            emotionBtn.GetComponent<UIButton>().normalSprite = "7.3_button_4_1";

            isExtraPanelOpen = false;
        }

        public void TurnToEmoPage(int page)
        {
            foreach (GameObject obj in EmotionObjectList)
            {
                obj.SetActive(false);
            }
            // Page p shows indices 12(p-1) to 12p-1, limited by the list size; page 2 shows 12 to
            // 23.
            for (int i = page * 12 - 12; i < page * 12 && i < EmotionObjectList.Count; i++)
            {
                EmotionObjectList[i].SetActive(true);
            }
            emoPageTag = page;
        }
    }
}
