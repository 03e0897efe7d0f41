using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using FensaVel.UI;
using LitJson;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The chat rooms: the room list, the current room's lines and the guild channel's lines, red
    /// packets, the emotion prefabs and the black list (lines from a blacked-out player are not
    /// shown). Lines come as server pushes (newChatMessage, newGuildChatMessage); a room's recent
    /// lines come from its cache (getChatRoomCache). The black list and the guild channel's read
    /// time are saved with the hero.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    [Hotfix(HotfixFlag.Stateless)]
    public class ChatRoomDataManager : Singleton<ChatRoomDataManager>
    {
        /// <summary>
        /// Lines kept per room and for the guild channel; older ones drop off.
        /// </summary>
        public const int MaxChatLineCount = 50;

        /// <summary>
        /// The black list holds at most this many players (the popup shows "n/100").
        /// </summary>
        public const int MaxBlackListCount = 100;

        /// <summary>
        /// Resources folder of the emotion prefabs and of the text piece "labelPrefeb".
        /// </summary>
        public const string EmotionPath = "NewResource/Prefab/Emotion/";

        private const string BlackListKey = "_BlackListData";
        private const string GuildChatLastTimeKey = "_GuildChatLastTime";

        /// <summary>
        /// True from entering a room until its cache arrives; new lines wait in CachedChatMsgList
        /// meanwhile so they follow the cached ones.
        /// </summary>
        private bool waitingForCache;

        public List<GameObject> EmotionCacheList { get; set; }
        public List<ChatLineData> CurrentChatLineDataList { get; set; }
        public List<ChatLineData> CurrentGuildChatLineDataList { get; set; }
        public List<ChatRoomData> CurrentChatRoomDataList { get; set; }
        public ChatRoomData CurrentRoomData { get; set; }
        public bool isInChatRoom { get; set; }
        public bool isInGuildRoom { get; set; }
        public ChatRoomData waitingRoomData { get; set; }
        public List<ChatLineData> CachedChatMsgList { get; set; }
        public DateTime GuildChatLastTime { get; set; }
        public float EmotionTopThreshold { get; set; }
        public float EmotionBottomThreshold { get; set; }
        public LuckyPackState waitingPack { get; set; }
        public List<ChatLineData> RedPackResultList { get; set; }
        public List<BannedUserInfo> MyBlackList { get; set; }
        /// <summary>
        /// The last two lines sent (p1 the newest), to refuse a third identical line.
        /// </summary>
        public string p1chatline { get; set; }
        public string p2chatline { get; set; }

        public ChatRoomDataManager()
        {
            EmotionCacheList = new List<GameObject>();
            CurrentChatLineDataList = new List<ChatLineData>();
            CurrentGuildChatLineDataList = new List<ChatLineData>();
            CurrentChatRoomDataList = new List<ChatRoomData>();
            CachedChatMsgList = new List<ChatLineData>();
            RedPackResultList = new List<ChatLineData>();
            MyBlackList = new List<BannedUserInfo>();
            // The chat panel's closed-emotion-bar bounds (ChatRoomBaseWindowUI.CloseExtraPanel).
            EmotionTopThreshold = -0.125f;
            EmotionBottomThreshold = -0.8f;
            GuildChatLastTime = DateTime.MinValue;
            ResetChatRoomData();
        }

        #region Emotions
        /// <summary>
        /// Loads the prefab of every emotion in EmotionInfoList, and the text piece, once.
        /// </summary>
        public void LoadEmotions()
        {
            List<string> names = new List<string>();
            names.Add("labelPrefeb");
            foreach (var info in MonoSingleton<LocalData>.Instance.EmotionInfoList)
            {
                names.Add(info.PrefebName);
            }
            foreach (var name in names)
            {
                if (EmotionCacheList.Exists(t => t != null && t.name == name))
                {
                    continue;
                }
                var prefab = Resources.Load<GameObject>(EmotionPath + name);
                if (prefab == null)
                {
                    Debug.LogError("ChatRoomDataManager: no emotion prefab " + EmotionPath + name);
                    continue;
                }
                prefab.name = name;
                EmotionCacheList.Add(prefab);
            }
        }

        /// <summary>
        /// The loaded prefab of that name (emotions are loaded on first need), or null.
        /// </summary>
        public GameObject GetEmotion(string name)
        {
            var prefab = EmotionCacheList.Find(t => t != null && t.name == name);
            if (prefab == null)
            {
                LoadEmotions();
                prefab = EmotionCacheList.Find(t => t != null && t.name == name);
            }
            return prefab;
        }

        /// <summary>
        /// How many emotion texts the text holds, each occurrence counted.
        /// </summary>
        public int CountEmotion(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }
            int count = 0;
            foreach (var info in MonoSingleton<LocalData>.Instance.EmotionInfoList)
            {
                if (string.IsNullOrEmpty(info.EmoText))
                {
                    continue;
                }
                int index = text.IndexOf(info.EmoText, StringComparison.Ordinal);
                while (index != -1)
                {
                    count++;
                    index = text.IndexOf(info.EmoText, index + info.EmoText.Length, StringComparison.Ordinal);
                }
            }
            return count;
        }
        #endregion

        #region Server
        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;
            // Once the hero's data is in, the player is put in a room, so the chat has a room to show.
            Singleton<AccountManager>.Instance.ServerDataEvent += data => EnterAInitRoom();
        }

        private void OnServerMessage(string eventName, JsonData data)
        {
            switch (eventName)
            {
                case "getChatRoomList":
                    if (Succeeded(data))
                    {
                        CurrentChatRoomDataList.Clear();
                        JsonData rooms = data["chatRoomList"];
                        for (int i = 0; i < rooms.Count; i++)
                        {
                            CurrentChatRoomDataList.Add(ParseRoom(rooms[i]));
                        }
                        isInChatRoom = false;
                        LeaveGuildRoom();
                        Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshChatRoom");
                    }
                    break;
                case "enterInitChatRoom":
                    if (Succeeded(data))
                    {
                        GetInitRoomChatCache(int.Parse(data["roomID"].ToString()), data["roomName"].ToString());
                    }
                    break;
                case "enterChatRoom":
                    if (Succeeded(data))
                    {
                        var room = ParseRoom(data);
                        if (waitingRoomData == null || waitingRoomData.ID != room.ID)
                        {
                            waitingRoomData = CurrentChatRoomDataList.Find(t => t.ID == room.ID) ?? room;
                        }
                        EnterRoomSuccess();
                    }
                    break;
                case "getChatRoomCache":
                    if (Succeeded(data) && CurrentRoomData != null && int.Parse(data["roomID"].ToString()) == CurrentRoomData.ID)
                    {
                        CurrentChatLineDataList.Clear();
                        JsonData lines = data["chatList"];
                        for (int i = 0; i < lines.Count; i++)
                        {
                            var line = ParseLine(lines[i]);
                            line.iscached = true;
                            AddLine(CurrentChatLineDataList, line);
                        }
                        waitingForCache = false;
                        foreach (var line in CachedChatMsgList)
                        {
                            AddLine(CurrentChatLineDataList, line);
                        }
                        CachedChatMsgList.Clear();
                        Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshChatRoom");
                    }
                    break;
                case "enterGuildChatRoom":
                    if (Succeeded(data))
                    {
                        CurrentGuildChatLineDataList.Clear();
                        JsonData lines = data["chatList"];
                        for (int i = 0; i < lines.Count; i++)
                        {
                            var line = ParseLine(lines[i]);
                            line.iscached = true;
                            AddLine(CurrentGuildChatLineDataList, line);
                        }
                        isInChatRoom = true;
                        isInGuildRoom = true;
                        Singleton<MessageManager>.Instance.CastEvent("Data", "JoinGuildRoom");
                        Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshChatRoom");
                    }
                    break;
                case "newChatMessage":
                    {
                        var line = ParseLine(data);
                        // A line from a room the player has just left is dropped.
                        if (((IDictionary)data).Contains("roomID") && CurrentRoomData != null && int.Parse(data["roomID"].ToString()) != CurrentRoomData.ID)
                        {
                            break;
                        }
                        AddANewChatLine(line);
                    }
                    break;
                case "newGuildChatMessage":
                    AddANewGuildChatLine(ParseLine(data));
                    break;
                case "sendChatMessage":
                    Succeeded(data);
                    break;
                case "sendRedPack":
                    if (Succeeded(data))
                    {
                        int total = int.Parse(data["total"].ToString());
                        User.Me.CurHero.Diamond = User.Me.CurHero.Diamond - total;
                        Singleton<MMUIManager>.Instance.CloseWindow("RedPackSendPopup");
                        MessageHelper.ShowShortMessage("红包已经发出！");
                    }
                    break;
                case "openRedPack":
                    if (Succeeded(data))
                    {
                        waitingPack = ParsePack(data["redPack"]);
                        Singleton<MMUIManager>.Instance.OpenWindow("RedPackOpenPopup");
                    }
                    break;
                case "getRedPackDiamond":
                    if (Succeeded(data))
                    {
                        int diamond = int.Parse(data["diamond"].ToString());
                        User.Me.CurHero.Diamond = User.Me.CurHero.Diamond + diamond;
                        MessageHelper.ShowShortMessage("获得了" + diamond + "元宝");
                    }
                    else if (waitingPack != null)
                    {
                        waitingPack.isDiamondGet = false;
                    }
                    break;
                case "checkRedPackRemain":
                    if (Succeeded(data))
                    {
                        RedPackResultList.Clear();
                        JsonData packs = data["redPackList"];
                        for (int i = 0; i < packs.Count; i++)
                        {
                            var line = ParseLine(packs[i]);
                            if (!IsBlackListed(line.SenderUUID))
                            {
                                RedPackResultList.Add(line);
                            }
                        }
                        Singleton<MMUIManager>.Instance.OpenWindow("RedPackCheckPopup");
                    }
                    break;
            }
        }

        /// <summary>
        /// isSuccess of a reply; a failure shows the server's error text.
        /// </summary>
        private static bool Succeeded(JsonData data)
        {
            if ((bool)data["isSuccess"])
            {
                return true;
            }
            if (((IDictionary)data).Contains("error"))
            {
                MessageHelper.ShowShortMessage(data["error"].ToString());
            }
            return false;
        }

        /// <summary>
        /// Asks for the room list; the reply shows it (the player is then between rooms).
        /// </summary>
        public void GetRoomListDataFromServer()
        {
            var json = new JsonData();
            json["myUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("getChatRoomList", json, "getChatRoomList");
        }

        /// <summary>
        /// Sends a line to the current room, or to the guild channel when in it. The server sends it
        /// back to everyone there, the sender too (newChatMessage / newGuildChatMessage).
        /// </summary>
        public void SendAChatMessage(ChatLineData data)
        {
            // The VIP level is what the line's level shows.
            data.SendUserLevel = (int)Singleton<PrivilegeManager>.Instance.UserPrivilege;
            var json = LineJson(data);
            json["myUUID"] = User.Me.CurHero.HeroUUID;
            json["roomID"] = CurrentRoomData != null ? CurrentRoomData.ID : -1;
            json["guildID"] = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.GuildID;
            MonoSingleton<ServerManager>.Instance.Send("sendChatMessage", json);
        }

        /// <summary>
        /// Asks to enter the room; the reply calls EnterRoomSuccess. A room not known yet (no room
        /// entered so far) brings the room list instead.
        /// </summary>
        public void EnterARoom(int roomId)
        {
            if (roomId < 0)
            {
                GetRoomListDataFromServer();
                return;
            }
            var json = new JsonData();
            json["myUUID"] = User.Me.CurHero.HeroUUID;
            json["roomID"] = roomId;
            MonoSingleton<ServerManager>.Instance.Send("enterChatRoom", json, "enterChatRoom");
        }

        /// <summary>
        /// Asks for the guild channel's recent lines; the reply switches to it.
        /// </summary>
        public void EnterGuildRoom()
        {
            var json = new JsonData();
            json["myUUID"] = User.Me.CurHero.HeroUUID;
            json["guildID"] = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.GuildID;
            MonoSingleton<ServerManager>.Instance.Send("enterGuildChatRoom", json, "enterGuildChatRoom");
        }

        /// <summary>
        /// The room the server put the player in at login becomes the current one; its cache follows.
        /// </summary>
        public void GetInitRoomChatCache(int chatRoomId, string roomName)
        {
            var room = CurrentChatRoomDataList.Find(t => t.ID == chatRoomId) ?? new ChatRoomData(chatRoomId, roomName, ChatRoomStatus.low);
            CurrentRoomData = room;
            waitingRoomData = room;
            isInChatRoom = true;
            ResetCurrentChatLineData();
            GetNormalRoomChatCache(chatRoomId);
        }

        /// <summary>
        /// Asks for the room's recent lines (getChatRoomCache); lines arriving meanwhile follow them.
        /// </summary>
        public void GetNormalRoomChatCache(int chatRoomId)
        {
            waitingForCache = true;
            var json = new JsonData();
            json["myUUID"] = User.Me.CurHero.HeroUUID;
            json["roomID"] = chatRoomId;
            MonoSingleton<ServerManager>.Instance.Send("getChatRoomCache", json);
        }

        /// <summary>
        /// Sends a red packet to the current room; the server takes the diamonds (the reply) and
        /// shows the packet to the room as a line.
        /// </summary>
        public void SendRedPack(string words, int count, int sum, RedPackTypeEnum type)
        {
            SendPack(words, count, sum, type, false);
        }

        /// <summary>
        /// Sends a red packet to the guild channel.
        /// </summary>
        public void SendGuildRedPack(string words, int count, int sum, RedPackTypeEnum type)
        {
            SendPack(words, count, sum, type, true);
        }

        private void SendPack(string words, int count, int sum, RedPackTypeEnum type, bool isGuild)
        {
            var line = new ChatLineData(User.Me.CurHero.UserHeroName, (int)Singleton<PrivilegeManager>.Instance.UserPrivilege,
                words ?? string.Empty, User.Me.CurHero.HeroUUID, MonoSingleton<ServerManager>.Instance.CurrentServerTime, isGuild, User.Me.CurHero.HeroType);
            line.chatLineType = ChatLineTypeEnum.redpack;
            line.RedPackTotal = sum;
            line.AttenderTotal = count;
            line.RedPackType = type;
            var json = LineJson(line);
            json["myUUID"] = User.Me.CurHero.HeroUUID;
            json["roomID"] = CurrentRoomData != null ? CurrentRoomData.ID : -1;
            json["guildID"] = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.GuildID;
            MonoSingleton<ServerManager>.Instance.Send("sendRedPack", json, "sendRedPack");
        }

        /// <summary>
        /// Opens a red packet: the server draws the player's share (or none) and the reply shows it.
        /// </summary>
        public void OpenRedPack(int redPackId)
        {
            var json = new JsonData();
            json["myUUID"] = User.Me.CurHero.HeroUUID;
            json["redPackID"] = redPackId;
            MonoSingleton<ServerManager>.Instance.Send("openRedPack", json, "openRedPack");
        }

        /// <summary>
        /// Asks for the red packets of the current room (or the guild channel) not used up yet.
        /// </summary>
        public void CheckRedPackRemain()
        {
            var json = new JsonData();
            json["myUUID"] = User.Me.CurHero.HeroUUID;
            json["roomID"] = CurrentRoomData != null ? CurrentRoomData.ID : -1;
            json["isGuild"] = isInGuildRoom;
            json["guildID"] = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.GuildID;
            MonoSingleton<ServerManager>.Instance.Send("checkRedPackRemain", json, "checkRedPackRemain");
        }

        /// <summary>
        /// Takes the share drawn when the packet was opened; the diamonds come with the reply.
        /// </summary>
        public void GetRedPackDiamond(int redPackId, int diamond)
        {
            if (waitingPack != null && waitingPack.RedPackID == redPackId)
            {
                if (waitingPack.isDiamondGet)
                {
                    return;
                }
                waitingPack.isDiamondGet = true;
            }
            var json = new JsonData();
            json["myUUID"] = User.Me.CurHero.HeroUUID;
            json["redPackID"] = redPackId;
            json["diamond"] = diamond;
            MonoSingleton<ServerManager>.Instance.Send("getRedPackDiamond", json, "getRedPackDiamond");
        }
        #endregion

        #region Rooms and lines
        /// <summary>
        /// The room asked for (waitingRoomData) becomes the current one, out of the guild channel;
        /// its cache is asked for.
        /// </summary>
        public void EnterRoomSuccess()
        {
            if (waitingRoomData != null)
            {
                CurrentRoomData = waitingRoomData;
            }
            isInChatRoom = true;
            LeaveGuildRoom();
            ResetCurrentChatLineData();
            if (CurrentRoomData != null)
            {
                GetNormalRoomChatCache(CurrentRoomData.ID);
            }
            Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshChatRoom");
        }

        /// <summary>
        /// Empties the current room's lines (a new room starts from its cache).
        /// </summary>
        public void ResetCurrentChatLineData()
        {
            CurrentChatLineDataList.Clear();
            CachedChatMsgList.Clear();
        }

        /// <summary>
        /// A new line in the current room; kept back while the room's cache is awaited.
        /// </summary>
        public void AddANewChatLine(ChatLineData data)
        {
            if (data == null || IsBlackListed(data.SenderUUID))
            {
                return;
            }
            if (waitingForCache)
            {
                CachedChatMsgList.Add(data);
                return;
            }
            AddLine(CurrentChatLineDataList, data);
            Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshChatRoom");
        }

        /// <summary>
        /// A new line in the guild channel; outside it, it counts as unread.
        /// </summary>
        public void AddANewGuildChatLine(ChatLineData data)
        {
            if (data == null || IsBlackListed(data.SenderUUID))
            {
                return;
            }
            data.isGuildMsg = true;
            AddLine(CurrentGuildChatLineDataList, data);
            Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshChatRoom");
        }

        /// <summary>
        /// Asks the server for the room it puts the player in (the least busy one); the reply
        /// makes it current (GetInitRoomChatCache).
        /// </summary>
        public void EnterAInitRoom()
        {
            ResetChatRoomData();
            var json = new JsonData();
            json["myUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("enterInitChatRoom", json);
        }

        /// <summary>
        /// Forgets rooms, lines and packets; the current room is a placeholder (id -1) until one is
        /// entered.
        /// </summary>
        public void ResetChatRoomData()
        {
            CurrentChatLineDataList.Clear();
            CurrentGuildChatLineDataList.Clear();
            CurrentChatRoomDataList.Clear();
            CachedChatMsgList.Clear();
            RedPackResultList.Clear();
            CurrentRoomData = new ChatRoomData(-1, string.Empty, ChatRoomStatus.low);
            waitingRoomData = null;
            waitingPack = null;
            waitingForCache = false;
            isInChatRoom = false;
            isInGuildRoom = false;
            p1chatline = null;
            p2chatline = null;
        }

        private void LeaveGuildRoom()
        {
            if (isInGuildRoom)
            {
                isInGuildRoom = false;
                Singleton<MessageManager>.Instance.CastEvent("Data", "ExitGuildRoom");
            }
        }

        private static void AddLine(List<ChatLineData> list, ChatLineData line)
        {
            list.Add(line);
            while (list.Count > MaxChatLineCount)
            {
                list.RemoveAt(0);
            }
        }

        private static ChatRoomData ParseRoom(JsonData data)
        {
            var status = ChatRoomStatus.low;
            if (((IDictionary)data).Contains("roomStatus"))
            {
                status = (ChatRoomStatus)Enum.Parse(typeof(ChatRoomStatus), data["roomStatus"].ToString());
            }
            string name = ((IDictionary)data).Contains("roomName") ? data["roomName"].ToString() : string.Empty;
            return new ChatRoomData(int.Parse(data["roomID"].ToString()), name, status);
        }

        /// <summary>
        /// A line as the server sends it (the fields LineJson writes, sendTime a timestamp).
        /// </summary>
        private static ChatLineData ParseLine(JsonData data)
        {
            var dict = (IDictionary)data;
            var line = new ChatLineData(
                data["senderName"].ToString(),
                dict.Contains("senderLevel") ? int.Parse(data["senderLevel"].ToString()) : 0,
                dict.Contains("content") ? data["content"].ToString() : string.Empty,
                data["senderUUID"].ToString(),
                dict.Contains("sendTime") ? TimeHelper.TimeStampToDateTime(data["sendTime"].ToString()) : MonoSingleton<ServerManager>.Instance.CurrentServerTime,
                dict.Contains("isGuildMsg") && bool.Parse(data["isGuildMsg"].ToString()),
                (HeroType)Enum.Parse(typeof(HeroType), data["heroType"].ToString()));
            FillPackFields(line, data);
            return line;
        }

        private static void FillPackFields(ChatLineData line, JsonData data)
        {
            var dict = (IDictionary)data;
            if (dict.Contains("chatLineType"))
            {
                line.chatLineType = (ChatLineTypeEnum)Enum.Parse(typeof(ChatLineTypeEnum), data["chatLineType"].ToString());
            }
            if (line.chatLineType != ChatLineTypeEnum.redpack)
            {
                return;
            }
            line.RedPackID = int.Parse(data["redPackID"].ToString());
            line.RedPackTotal = int.Parse(data["redPackTotal"].ToString());
            line.AttenderTotal = int.Parse(data["attenderTotal"].ToString());
            line.RedPackType = (RedPackTypeEnum)Enum.Parse(typeof(RedPackTypeEnum), data["redPackType"].ToString());
        }

        /// <summary>
        /// An opened packet: the line's fields plus the shares taken so far, the player's share
        /// (0 used up, -1 no share for him) and the claim log.
        /// </summary>
        private static LuckyPackState ParsePack(JsonData data)
        {
            var dict = (IDictionary)data;
            var pack = new LuckyPackState();
            pack.SenderName = data["senderName"].ToString();
            pack.SenderUUID = data["senderUUID"].ToString();
            pack.SendUserLevel = dict.Contains("senderLevel") ? int.Parse(data["senderLevel"].ToString()) : 0;
            pack.Content = dict.Contains("content") ? data["content"].ToString() : string.Empty;
            pack.SendTime = dict.Contains("sendTime") ? TimeHelper.TimeStampToDateTime(data["sendTime"].ToString()) : MonoSingleton<ServerManager>.Instance.CurrentServerTime;
            pack.isGuildMsg = dict.Contains("isGuildMsg") && bool.Parse(data["isGuildMsg"].ToString());
            pack.SenderHeroType = (HeroType)Enum.Parse(typeof(HeroType), data["heroType"].ToString());
            pack.chatLineType = ChatLineTypeEnum.redpack;
            FillPackFields(pack, data);
            pack.curAttenderCount = int.Parse(data["curAttenderCount"].ToString());
            pack.curDiamondOut = int.Parse(data["curDiamondOut"].ToString());
            pack.MyDiamondCount = int.Parse(data["myDiamondCount"].ToString());
            pack.isDiamondGet = dict.Contains("isDiamondGet") && bool.Parse(data["isDiamondGet"].ToString());
            pack.LogList.Clear();
            if (dict.Contains("logList"))
            {
                JsonData logs = data["logList"];
                for (int i = 0; i < logs.Count; i++)
                {
                    pack.LogList.Add(new LuckyPackLog { Name = logs[i]["name"].ToString(), DiamondNum = int.Parse(logs[i]["diamondNum"].ToString()) });
                }
            }
            return pack;
        }

        private static JsonData LineJson(ChatLineData line)
        {
            var json = new JsonData();
            json["senderName"] = line.SenderName;
            json["senderUUID"] = line.SenderUUID;
            json["senderLevel"] = line.SendUserLevel;
            json["heroType"] = line.SenderHeroType.ToString();
            json["content"] = line.Content;
            json["sendTime"] = TimeHelper.DateTimeToTimeStamp(line.SendTime);
            json["isGuildMsg"] = line.isGuildMsg;
            json["chatLineType"] = line.chatLineType.ToString();
            if (line.chatLineType == ChatLineTypeEnum.redpack)
            {
                json["redPackTotal"] = line.RedPackTotal;
                json["attenderTotal"] = line.AttenderTotal;
                json["redPackType"] = line.RedPackType.ToString();
            }
            return json;
        }
        #endregion

        #region Guild channel read time
        /// <summary>
        /// While the guild channel is shown its lines count as read (the read time moves to now);
        /// the read time is then saved.
        /// </summary>
        public void SaveGuildChatLastTime()
        {
            if (isInGuildRoom)
            {
                GuildChatLastTime = MonoSingleton<ServerManager>.Instance.CurrentServerTime;
                foreach (var line in CurrentGuildChatLineDataList)
                {
                    if (line.SendTime > GuildChatLastTime)
                    {
                        GuildChatLastTime = line.SendTime;
                    }
                }
            }
            LocalSaveDataManager.Instance.SaveDateTime(GuildChatLastTimeKey, GuildChatLastTime);
        }

        [SingletonData("LoadData")]
        public void LoadGuildChatLastTime()
        {
            GuildChatLastTime = LocalSaveDataManager.Instance.LoadDateTime(GuildChatLastTimeKey);
        }
        #endregion

        #region Black list
        [SingletonData("LoadData")]
        public void LoadBlackList()
        {
            var saveData = LocalSaveDataManager.Instance.LoadHeroData<BlackListSaveData>(BlackListKey);
            MyBlackList = saveData != null && saveData.BlackList != null ? saveData.BlackList : new List<BannedUserInfo>();
        }

        /// <summary>
        /// Blacks out a player: his lines disappear from the chat and no new ones are shown. The
        /// oldest entry gives way when the list is full.
        /// </summary>
        public void AddToBlackList(string uuid, string name, HeroType type)
        {
            if (string.IsNullOrEmpty(uuid) || IsBlackListed(uuid))
            {
                return;
            }
            while (MyBlackList.Count >= MaxBlackListCount)
            {
                MyBlackList.RemoveAt(0);
            }
            MyBlackList.Add(new BannedUserInfo { HeroUUID = uuid, HeroName = name, HeroType = type.ToString() });
            CurrentChatLineDataList.RemoveAll(t => t.SenderUUID == uuid);
            CurrentGuildChatLineDataList.RemoveAll(t => t.SenderUUID == uuid);
            CachedChatMsgList.RemoveAll(t => t.SenderUUID == uuid);
            RedPackResultList.RemoveAll(t => t.SenderUUID == uuid);
            SaveBlackListData();
            Singleton<MessageManager>.Instance.CastEvent("Data", "RefreshChatRoom");
        }

        public void DeleteFromBlackList(string uuid)
        {
            if (MyBlackList.RemoveAll(t => t.HeroUUID == uuid) > 0)
            {
                SaveBlackListData();
            }
        }

        public void SaveBlackListData()
        {
            var saveData = new BlackListSaveData();
            saveData.BlackList = MyBlackList;
            LocalSaveDataManager.Instance.SaveHeroData(BlackListKey, saveData);
            Singleton<ServerDataManager>.Instance.SaveBlackListData(saveData);
        }

        /// <summary>
        /// The recovered black list (blackListSaveData.blackList, the text saveBlackListData sent).
        /// </summary>
        public void LoadBlackListFromServer(JsonData data)
        {
            if (!((IDictionary)data).Contains("blackListSaveData"))
            {
                return;
            }
            JsonData saved = data["blackListSaveData"];
            if (!((IDictionary)saved).Contains("blackList"))
            {
                return;
            }
            var saveData = JsonHelper.Deserialize<BlackListSaveData>(saved["blackList"].ToString());
            MyBlackList = saveData != null && saveData.BlackList != null ? saveData.BlackList : new List<BannedUserInfo>();
            LocalSaveDataManager.Instance.SaveHeroData(BlackListKey, new BlackListSaveData { BlackList = MyBlackList });
        }

        private bool IsBlackListed(string uuid)
        {
            return !string.IsNullOrEmpty(uuid) && MyBlackList.Exists(t => t.HeroUUID == uuid);
        }
        #endregion

        [SingletonData("NewHeroData")]
        public override void InitNewHeroData()
        {
            ResetChatRoomData();
            MyBlackList = new List<BannedUserInfo>();
            GuildChatLastTime = DateTime.MinValue;
        }
    }
}
