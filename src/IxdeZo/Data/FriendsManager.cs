/*
 * Keeps the local friend state (the friends list, pending friend requests, recommended players and
 * the last search result) in step with the server. Public methods check limits on the client, then
 * send a JSON request through ServerManager. Replies come back through OnServerMessage, which
 * picks a handler by event name. The handler updates the lists and casts a "Data" event so views
 * can refresh. Login or refresh data from AccountManager rebuilds all three lists at once, so
 * InitEventListener must run before any replies or login data arrive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo;
using LitJson;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.Data
{
    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public class FriendsManager : Singleton<FriendsManager>
    {
        /// <summary>
        /// Signature shared by every response handler that OnServerMessage can pick; each one
        /// receives the whole reply object.
        /// </summary>
        private delegate void HandleServerCallBackDelegate(JsonData data);

        /// <summary>
        /// Set from the last searchFriend reply. It is set back to null once a friend request to
        /// that player is confirmed.
        /// </summary>
        public FriendInfo SearchedFriend;

        public List<FriendInfo> FriendsList;

        public List<FriendRequestInfo> FriendRequestList;

        public List<FriendInfo> RecommendFriendList;

        /// <summary>
        /// Holds the handler chosen for the reply being processed. It is non-null only inside one
        /// OnServerMessage call, because HandleServerCallBackMethod clears it on both success and
        /// failure.
        /// </summary>
        private HandleServerCallBackDelegate HandleServerCallBack;

        /// <summary>
        /// The lists are created here rather than at login, so handlers can Clear, Add and Find on
        /// them before the first server data arrives.
        /// </summary>
        public FriendsManager()
        {
            FriendsList = new List<FriendInfo>();
            FriendRequestList = new List<FriendRequestInfo>();
            RecommendFriendList = new List<FriendInfo>();
        }

        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            // Both subscriptions are needed: request replies and pushed events arrive through
            // ServerManager, while the full list snapshots arrive through AccountManager.
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;
            Singleton<AccountManager>.Instance.ServerDataEvent += HandleLoginOrRefreshEvent;
        }

        /// <summary>
        /// The event names are distinct, so at most one of the checks below assigns a handler.
        /// Events outside this table leave HandleServerCallBack null and are ignored here, except
        /// the two pushed events handled at the end.
        /// </summary>
        private void OnServerMessage(string eventName, JsonData data)
        {
            if (eventName == "deleteFriend")
            {
                HandleServerCallBack = HandleDeleteFriend;
            }
            if (eventName == "addFriend")
            {
                HandleServerCallBack = HandleAddFriend;
            }
            if (eventName == "sendFriendRequest")
            {
                HandleServerCallBack = HandleSendFriendRequest;
            }
            if (eventName == "searchFriend")
            {
                HandleServerCallBack = HandleSearchFriend;
            }
            if (eventName == "sendFriendCoin")
            {
                HandleServerCallBack = HandleSendFriendCoin;
            }
            if (eventName == "receiveFriendCoin")
            {
                HandleServerCallBack = HandleReceiveFriendCoin;
            }
            if (eventName == "refreshRecomFriend")
            {
                HandleServerCallBack = HandleRefreshRecommendFriendList;
            }
            if (eventName == "getSimpleInfo")
            {
                HandleServerCallBack = HandleShowFriend;
            }
            if (eventName == "ignoreFriend")
            {
                HandleServerCallBack = HandleIgnoreFriend;
            }

            // Only request replies go through the isSuccess check. newFriendRequest and newFriend
            // below are server pushes and are handled directly.
            if (HandleServerCallBack != null)
            {
                HandleServerCallBackMethod(data);
            }

            if (eventName == "newFriendRequest")
            {
                HandleNewFriendRequest(data);
            }

            if (eventName == "newFriend")
            {
                HandleNewFriend(data);
            }
        }

        /// <summary>
        /// Both checks run on the client before any request is sent. The daily counter and the
        /// IsSendToday flag only change in HandleSendFriendCoin after the server confirms, so a
        /// second tap before the reply arrives still passes these checks.
        /// </summary>
        public void SendFriendCoin(FriendInfo friend)
        {
            if (Singleton<DailyDataManager>.Instance.LeftFriCoinSendTime <= 0)
            {
                MessageHelper.ShowShortMessage(Localization.Get("notEnoughFCSendTime"));
                return;
            }
            if (friend.IsSendToday)
            {
                MessageHelper.ShowShortMessage(Localization.Get("sendAlready"));
                return;
            }
            JsonData jsonData = new JsonData();
            jsonData["HeroUUID"] = friend.UUID;
            jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("sendFriendCoin", jsonData, "sendFriendCoin");
        }

        /// <summary>
        /// Unlike sending, receiving checks only the daily count and not the friend's ReceiveState.
        /// The third argument to Send matches the event name that OnServerMessage uses to route the
        /// reply.
        /// </summary>
        public void ReceiveFriendCoin(FriendInfo friend)
        {
            if (Singleton<DailyDataManager>.Instance.LeftFriCoinReceiveTime <= 0)
            {
                MessageHelper.ShowShortMessage(Localization.Get("notEnoughFCReceiveTime"));
                return;
            }
            JsonData jsonData = new JsonData();
            jsonData["HeroUUID"] = friend.UUID;
            jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("receiveFriendCoin", jsonData, "receiveFriendCoin");
        }

        public void SearchFriend(string uuid)
        {
            JsonData jsonData = new JsonData();
            jsonData["HeroUUID"] = uuid;
            MonoSingleton<ServerManager>.Instance.Send("searchFriend", jsonData, "searchFriend");
        }

        /// <summary>
        /// Sends one batch request for every entry not already marked IsApply. For example, if
        /// three recommended players are passed and one is already applied, the heroUUIDList holds
        /// two objects. If every entry is applied, the array is empty and nothing is sent. The
        /// capacity check uses the current friend count, not the count plus the batch size.
        /// </summary>
        public void SendFriendRequest(List<FriendInfo> recFriendList)
        {
            if (FriendsList.Count >= MonoSingleton<UniData>.Instance.FriendLimit)
            {
                MessageHelper.ShowShortMessage("好友已满！");
                return;
            }
            JsonData jsonData = new JsonData();
            jsonData.SetJsonType(JsonType.Array);
            foreach (FriendInfo recFriend in recFriendList)
            {
                if (recFriend.IsApply)
                {
                    continue;
                }

                JsonData item = new JsonData
                {
                    ["HeroUUID"] = recFriend.UUID
                };
                jsonData.Add(item);
            }

            if (jsonData.Count != 0)
            {
                JsonData jsonData2 = new JsonData();
                jsonData2["myUUID"] = User.Me.CurHero.HeroUUID;
                jsonData2["heroUUIDList"] = jsonData;
                MonoSingleton<ServerManager>.Instance.Send("sendFriendRequest", jsonData2, "sendFriendRequest");
            }
        }

        /// <summary>
        /// Single-player path. It rejects the player's own hero and anyone already in FriendsList,
        /// then forwards a one-item list to the batch overload on the singleton instance, which
        /// checks capacity again and the IsApply flag.
        /// </summary>
        public void SendFriendRequest(FriendInfo friend)
        {
            if (FriendsList.Count >= MonoSingleton<UniData>.Instance.FriendLimit)
            {
                MessageHelper.ShowShortMessage("好友已满！");
                return;
            }
            if (friend.UUID == User.Me.CurHero.HeroUUID)
            {
                MessageHelper.ShowShortMessage("不能添加自己！");
                return;
            }
            FriendInfo friendInfo = FriendsList.Find((FriendInfo t) => t.UUID == friend.UUID);
            if (friendInfo != null)
            {
                MessageHelper.ShowShortMessage("已经在好友列表中！");
                return;
            }

            List<FriendInfo> list = new List<FriendInfo>();
            list.Add(friend);
            Singleton<FriendsManager>.Instance.SendFriendRequest(list);
        }

        /// <summary>
        /// Accepting a request from someone who is already a friend does not contact the server.
        /// The request is dropped locally and the ignoreFriend event is cast so views showing
        /// requests refresh as if it had been ignored.
        /// </summary>
        public void PassFriendRequest(FriendRequestInfo requestInfo)
        {
            if (FriendsList.Count >= MonoSingleton<UniData>.Instance.FriendLimit)
            {
                MessageHelper.ShowShortMessage("好友已满！");
                return;
            }
            FriendInfo friendInfo = FriendsList.Find((FriendInfo t) => t.UUID == requestInfo.UUID);
            if (friendInfo != null)
            {
                FriendRequestInfo friendRequestInfo = FriendRequestList.Find((FriendRequestInfo t) => t.FriendRequestId == requestInfo.FriendRequestId);
                FriendRequestList.Remove(friendRequestInfo);
                Singleton<MessageManager>.Instance.CastEvent("Data", "ignoreFriend");
                MessageHelper.ShowShortMessage("已经在你的好友列表中！");
                return;
            }

            JsonData jsonData = new JsonData();
            jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
            jsonData["targetUUID"] = requestInfo.UUID;
            jsonData["friendRequestId"] = requestInfo.FriendRequestId;
            MonoSingleton<ServerManager>.Instance.Send("addFriend", jsonData, "addFriend");
        }

        /// <summary>
        /// Local removal happens only when the server confirms, in HandleIgnoreFriend, which
        /// matches on the friendRequestId sent here.
        /// </summary>
        public void IgnoreFriendRequest(FriendRequestInfo requestInfo)
        {
            JsonData jsonData = new JsonData();
            jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
            jsonData["friendRequestId"] = requestInfo.FriendRequestId;
            MonoSingleton<ServerManager>.Instance.Send("ignoreFriend", jsonData, "ignoreFriend");
        }

        /// <summary>
        /// Unlike SendFriendRequest, there is no filter or empty check: an empty list still sends a
        /// request with an empty heroUUIDList.
        /// </summary>
        public void DeleteFriend(List<FriendInfo> friendList)
        {
            JsonData jsonData = new JsonData();
            jsonData.SetJsonType(JsonType.Array);
            foreach (FriendInfo friend in friendList)
            {
                JsonData item = new JsonData
                {
                    ["HeroUUID"] = friend.UUID
                };
                jsonData.Add(item);
            }

            JsonData jsonData2 = new JsonData();
            jsonData2["myUUID"] = User.Me.CurHero.HeroUUID;
            jsonData2["heroUUIDList"] = jsonData;
            MonoSingleton<ServerManager>.Instance.Send("deleteFriend", jsonData2, "deleteFriend");
        }

        /// <summary>
        /// The reply has the same RecomFriendList shape as login data, so OnServerMessage routes it
        /// to HandleRefreshRecommendFriendList.
        /// </summary>
        public void SendRefreshRecFriend()
        {
            JsonData jsonData = new JsonData();
            jsonData["myUUID"] = User.Me.CurHero.HeroUUID;
            MonoSingleton<ServerManager>.Instance.Send("refreshRecomFriend", jsonData, "refreshRecomFriend");
        }

        /// <summary>
        /// IsRankData is sent as 1 here, 0 in the string and FriendRequestInfo overloads, and
        /// chosen by the caller in the next overload. HandleShowFriend reads IsRankData back from
        /// the reply's simpleInfo and passes it to the popup as InfoType.
        /// </summary>
        public void ShowSimpleInfo(FriendInfo theFriend)
        {
            JsonData jsonData = new JsonData();
            jsonData["HeroUUID"] = theFriend.UUID;
            jsonData["IsRankData"] = 1;
            MonoSingleton<ServerManager>.Instance.Send("getSimpleInfo", jsonData, "getSimpleInfo");
        }

        public void ShowSimpleInfo(FriendInfo theFriend, int infoType)
        {
            JsonData jsonData = new JsonData();
            jsonData["HeroUUID"] = theFriend.UUID;
            jsonData["IsRankData"] = infoType;
            MonoSingleton<ServerManager>.Instance.Send("getSimpleInfo", jsonData, "getSimpleInfo");
        }

        public void ShowSimpleInfo(string HeroUUID)
        {
            JsonData jsonData = new JsonData();
            jsonData["HeroUUID"] = HeroUUID;
            jsonData["IsRankData"] = 0;
            MonoSingleton<ServerManager>.Instance.Send("getSimpleInfo", jsonData, "getSimpleInfo");
        }

        public void ShowSimpleInfo(FriendRequestInfo theFriend)
        {
            JsonData jsonData = new JsonData();
            jsonData["HeroUUID"] = theFriend.UUID;
            jsonData["IsRankData"] = 0;
            MonoSingleton<ServerManager>.Instance.Send("getSimpleInfo", jsonData, "getSimpleInfo");
        }

        /// <summary>
        /// The handler is cleared whether or not the request succeeded, so the next reply starts
        /// with no handler. On failure the server's error value is shown as is and no list changes.
        /// </summary>
        private void HandleServerCallBackMethod(JsonData data)
        {
            bool flag = (bool)data["isSuccess"];
            if (flag)
            {
                HandleServerCallBack(data);
                HandleServerCallBack = null;
                return;
            }
            HandleServerCallBack = null;
            string text = data["error"].ToString();
            MessageHelper.ShowShortMessage(text);
        }

        /// <summary>
        /// The daily send counter and the friend's flags change only if the friend is still in
        /// FriendsList. The success message and the event are shown and cast either way. The event
        /// carries newValue 1 in its table.
        /// </summary>
        private void HandleSendFriendCoin(JsonData data)
        {
            string uuid = data["HeroUUID"].ToString();
            FriendInfo friendInfo = FriendsList.Find((FriendInfo f) => f.UUID == uuid);
            int likability = int.Parse(data["Likability"].ToString());
            if (friendInfo != null)
            {
                friendInfo.IsSendToday = true;
                Singleton<DailyDataManager>.Instance.LeftFriCoinSendTime--;
                friendInfo.Likability = likability;
            }

            MessageHelper.ShowShortMessage(Localization.Get("sendFriendCoinSuccess"));
            Singleton<MessageManager>.Instance.CastEvent("Data", "sendFriendCoin", MMUIHelper.Hash(new object[] { "newValue", 1 }));
        }

        /// <summary>
        /// On a match, the friend's coin total goes up by the fixed amount per collection. For
        /// example, 40 coins with SendFriendCoinNumOnce of 5 gives 45. The daily receive counter
        /// then goes down by one. If the friend is no longer listed, only the message and event
        /// fire.
        /// </summary>
        private void HandleReceiveFriendCoin(JsonData data)
        {
            string uuid = data["HeroUUID"].ToString();
            FriendInfo friendInfo = FriendsList.Find((FriendInfo f) => f.UUID == uuid);
            if (friendInfo != null)
            {
                friendInfo.ReceiveState = ReceiveState.Received;
                HeroInfo curHero = User.Me.CurHero;
                curHero.FriendCoin = (int)curHero.FriendCoin + (int)Singleton<CommonData>.Instance.SendFriendCoinNumOnce;
                Singleton<DailyDataManager>.Instance.LeftFriCoinReceiveTime--;
            }

            MessageHelper.ShowShortMessage(Localization.Get("receiveFriendCoinSuccess"));
            Singleton<MessageManager>.Instance.CastEvent("Data", "receiveFriendCoin");
        }

        /// <summary>
        /// The search reply is parsed like a recommended player, so the result has no send or
        /// receive state and may carry isApply.
        /// </summary>
        private void HandleSearchFriend(JsonData data)
        {
            SearchedFriend = CreateRecomFriendInfo(data);
            Singleton<MessageManager>.Instance.CastEvent("Data", "searchFriend");
        }

        /// <summary>
        /// Each confirmed player on the recommended list is marked IsApply, so a later batch
        /// request skips them. A matching search result is set to null so it is not shown for
        /// sending again.
        /// </summary>
        private void HandleSendFriendRequest(JsonData data)
        {
            JsonData jsonData = data["HeroUUIDList"];
            for (int i = 0; i < jsonData.Count; i++)
            {
                string uuid = jsonData[i]["HeroUUID"].ToString();
                FriendInfo recFriend = RecommendFriendList.Find((FriendInfo f) => f.UUID == uuid);
                if (recFriend != null)
                {
                    FriendInfo friendInfo = RecommendFriendList.Find((FriendInfo t) => t.UUID == recFriend.UUID);
                    friendInfo.IsApply = true;
                }
                if (SearchedFriend != null && SearchedFriend.UUID == uuid)
                {
                    SearchedFriend = null;
                }
            }

            MessageHelper.ShowShortMessage(Localization.Get("sendFriendRequestSuccess"));
            Singleton<MessageManager>.Instance.CastEvent("Data", "sendFriendRequest");
        }

        /// <summary>
        /// A listed UUID that is not in FriendsList makes Find return null. List.Remove then finds
        /// nothing to remove and returns false, so unknown entries are skipped.
        /// </summary>
        private void HandleDeleteFriend(JsonData data)
        {
            JsonData jsonData = data["HeroUUIDList"];
            for (int i = 0; i < jsonData.Count; i++)
            {
                string uuid = jsonData[i]["HeroUUID"].ToString();
                FriendInfo item = FriendsList.Find((FriendInfo f) => f.UUID == uuid);
                FriendsList.Remove(item);
            }

            MessageHelper.ShowShortMessage(Localization.Get("deleteFriendSuccess"));
            Singleton<MessageManager>.Instance.CastEvent("Data", "deleteFriend");
        }

        /// <summary>
        /// The reply must carry the new friend's full data and the friendRequestId. The friend is
        /// added and the request with that id is removed from the pending list.
        /// </summary>
        private void HandleAddFriend(JsonData data)
        {
            FriendInfo friendInfo = CreateFriendInfo(data);
            FriendsList.Add(friendInfo);
            string requestId = data["friendRequestId"].ToString();
            FriendRequestInfo friendRequestInfo = FriendRequestList.Find((FriendRequestInfo fr) => fr.FriendRequestId == requestId);
            FriendRequestList.Remove(friendRequestInfo);
            MessageHelper.ShowShortMessage(Localization.Get("addFriendSuccess"));
            Singleton<MessageManager>.Instance.CastEvent("Data", "addFriend");
        }

        private void HandleIgnoreFriend(JsonData data)
        {
            string friendRequestId = data["friendRequestId"].ToString();
            FriendRequestInfo friendRequestInfo = FriendRequestList.Find((FriendRequestInfo t) => t.FriendRequestId == friendRequestId);
            FriendRequestList.Remove(friendRequestInfo);
            Singleton<MessageManager>.Instance.CastEvent("Data", "ignoreFriend");
        }

        /// <summary>
        /// A pushed request is appended without a duplicate check on RequestId.
        /// </summary>
        private void HandleNewFriendRequest(JsonData data)
        {
            FriendRequestInfo friendRequestInfo = CreateFriendRequestInfo(data);
            FriendRequestList.Add(friendRequestInfo);
            Singleton<MessageManager>.Instance.CastEvent("Data", "newFriendRequest");
        }

        /// <summary>
        /// Pushed when another player accepts a request. It is added only if its UUID is not
        /// already present, which keeps a friend from being added twice. No Data event is cast
        /// here, only the message naming the new friend.
        /// </summary>
        private void HandleNewFriend(JsonData data)
        {
            FriendInfo newFriend = CreateFriendInfo(data);
            FriendInfo friendInfo = FriendsList.Find((FriendInfo friend) => friend.UUID == newFriend.UUID);
            if (friendInfo == null)
            {
                FriendsList.Add(newFriend);
                MessageHelper.ShowShortMessage(newFriend.Name + "通过了你的好友请求！");
            }
        }

        /// <summary>
        /// Builds the hero snapshot from simpleInfo and fills its genius, fashion, pet and guild
        /// data before opening the popup, which receives the genius slots separately as well.
        /// </summary>
        private void HandleShowFriend(JsonData data)
        {
            JsonData jsonData = data["simpleInfo"];
            PvpSimpleInfo pvpSimpleInfo = new PvpSimpleInfo(jsonData);
            pvpSimpleInfo.RefreshGeniusSlot(jsonData);
            pvpSimpleInfo.RefreshFashionData(jsonData);
            pvpSimpleInfo.RefreshPetData(jsonData);
            pvpSimpleInfo.RefreshGuildData(jsonData);
            int infoType = int.Parse(jsonData["IsRankData"].ToString());
            Singleton<MMUIManager>.Instance.OpenWindow("CommonHeroInfoPopup", MMUIHelper.Hash(new object[] { "Hero", pvpSimpleInfo, "GeniusList", pvpSimpleInfo.GeniusSlotInfo, "InfoType", infoType }));
        }

        /// <summary>
        /// All three lists are rebuilt from one payload, so it must contain FriendList,
        /// FriendRequestList and RecomFriendList.
        /// </summary>
        private void HandleLoginOrRefreshEvent(JsonData data)
        {
            HandleRefreshFriendsList(data);
            HandleRefreshFriendRequestList(data);
            HandleRefreshRecommendFriendList(data);
        }

        /// <summary>
        /// The list is cleared only when the value is an array. Any other JSON type logs an error
        /// and keeps the previous friends, rather than emptying the list.
        /// </summary>
        private void HandleRefreshFriendsList(JsonData data)
        {
            JsonData jsonData = data["FriendList"];
            if (jsonData.GetJsonType() == JsonType.Array)
            {
                FriendsList.Clear();
                for (int i = 0; i < jsonData.Count; i++)
                {
                    FriendInfo friendInfo = CreateFriendInfo(jsonData[i]);
                    FriendsList.Add(friendInfo);
                }
            }
            else
            {
                Debug.LogError("Invalid jsonArray data when refresh frineds");
            }
        }

        /// <summary>
        /// Same rule as the friends list: a non-array value keeps the old requests. This refresh
        /// casts no event, so views update from their own triggers.
        /// </summary>
        private void HandleRefreshFriendRequestList(JsonData data)
        {
            JsonData jsonData = data["FriendRequestList"];
            if (jsonData.GetJsonType() == JsonType.Array)
            {
                FriendRequestList.Clear();
                for (int i = 0; i < jsonData.Count; i++)
                {
                    FriendRequestInfo friendRequestInfo = CreateFriendRequestInfo(jsonData[i]);
                    FriendRequestList.Add(friendRequestInfo);
                }
            }
            else
            {
                Debug.LogError("Invalid jsonArray data when refresh friend request");
            }
        }

        /// <summary>
        /// Used both for login or refresh data and as the callback for refreshRecomFriend. Of the
        /// three rebuilds, only this one casts an event, and only after a valid array.
        /// </summary>
        private void HandleRefreshRecommendFriendList(JsonData data)
        {
            JsonData jsonData = data["RecomFriendList"];
            if (jsonData.GetJsonType() == JsonType.Array)
            {
                RecommendFriendList.Clear();
                for (int i = 0; i < jsonData.Count; i++)
                {
                    FriendInfo friendInfo = CreateRecomFriendInfo(jsonData[i]);
                    RecommendFriendList.Add(friendInfo);
                }

                Singleton<MessageManager>.Instance.CastEvent("Data", "refreshRecFriendList");
            }
            else
            {
                Debug.LogError("Invalid jsonArray data when refresh recommend friend request");
            }
        }

        /// <summary>
        /// HeroUUID, Name, HeroType, Power, CurLevel, OfflineTime, IsSendToday and ReceiveState
        /// must be present. Likability, UpgradeLevel, CardType and Privilege default to 0 when the
        /// key is absent. Enum.Parse accepts either the member name or its numeric text, and
        /// int.Parse throws on anything non-numeric.
        /// </summary>
        private FriendInfo CreateFriendInfo(JsonData data)
        {
            string uuid = data["HeroUUID"].ToString();
            string name = data["Name"].ToString();
            HeroType heroType = (HeroType)Enum.Parse(typeof(HeroType), data["HeroType"].ToString());
            int power = int.Parse(data["Power"].ToString());
            int level = int.Parse(data["CurLevel"].ToString());
            int likability = 0;
            // The cast to IDictionary is how a LitJson object is asked whether it has a key, since
            // reading a missing key through the indexer does not return a default.
            if (((IDictionary)data).Contains("Likability"))
            {
                likability = int.Parse(data["Likability"].ToString());
            }

            int upgradeLevel = 0;
            if (((IDictionary)data).Contains("UpgradeLevel"))
            {
                upgradeLevel = int.Parse(data["UpgradeLevel"].ToString());
            }

            int num = 0;
            if (((IDictionary)data).Contains("CardType"))
            {
                num = int.Parse(data["CardType"].ToString());
            }

            int num2 = 0;
            if (((IDictionary)data).Contains("Privilege"))
            {
                num2 = int.Parse(data["Privilege"].ToString());
            }

            DateTime offlineTime = TimeHelper.TimeStampToDateTime(data["OfflineTime"].ToString());
            // A direct bool cast, so the server must send a JSON boolean here, not a string or
            // number.
            bool isSendToday = (bool)data["IsSendToday"];
            int receiveState = int.Parse(data["ReceiveState"].ToString());
            FriendInfo friendInfo = new FriendInfo(uuid, name, heroType, power, level, offlineTime, isSendToday, receiveState, likability, num, num2, upgradeLevel);
            return friendInfo;
        }

        /// <summary>
        /// Same required and optional keys as CreateFriendInfo, except there is no likability or
        /// coin state, and the request id comes from RequestId. Handlers later match this value
        /// against the friendRequestId in replies.
        /// </summary>
        private FriendRequestInfo CreateFriendRequestInfo(JsonData data)
        {
            string friendRequestId = data["RequestId"].ToString();
            string uuid = data["HeroUUID"].ToString();
            string name = data["Name"].ToString();
            HeroType heroType = (HeroType)Enum.Parse(typeof(HeroType), data["HeroType"].ToString());
            int power = int.Parse(data["Power"].ToString());
            int level = int.Parse(data["CurLevel"].ToString());
            int upgradeLevel = 0;
            if (((IDictionary)data).Contains("UpgradeLevel"))
            {
                upgradeLevel = int.Parse(data["UpgradeLevel"].ToString());
            }

            int num = 0;
            if (((IDictionary)data).Contains("CardType"))
            {
                num = int.Parse(data["CardType"].ToString());
            }

            int num2 = 0;
            if (((IDictionary)data).Contains("Privilege"))
            {
                num2 = int.Parse(data["Privilege"].ToString());
            }

            DateTime offlineTime = TimeHelper.TimeStampToDateTime(data["OfflineTime"].ToString());
            FriendRequestInfo friendRequestInfo = new FriendRequestInfo(friendRequestId, uuid, name, heroType, power, level, offlineTime, num, num2, upgradeLevel);
            return friendRequestInfo;
        }

        /// <summary>
        /// Uses the shorter FriendInfo constructor without the send or receive state. This shape
        /// serves both recommended players and search results.
        /// </summary>
        private FriendInfo CreateRecomFriendInfo(JsonData data)
        {
            string uuid = data["HeroUUID"].ToString();
            string name = data["Name"].ToString();
            HeroType heroType = (HeroType)Enum.Parse(typeof(HeroType), data["HeroType"].ToString());
            int power = int.Parse(data["Power"].ToString());
            int level = int.Parse(data["CurLevel"].ToString());
            int upgradeLevel = 0;
            if (((IDictionary)data).Contains("UpgradeLevel"))
            {
                upgradeLevel = int.Parse(data["UpgradeLevel"].ToString());
            }

            int num = 0;
            if (((IDictionary)data).Contains("CardType"))
            {
                num = int.Parse(data["CardType"].ToString());
            }

            int num2 = 0;
            if (((IDictionary)data).Contains("Privilege"))
            {
                num2 = int.Parse(data["Privilege"].ToString());
            }

            DateTime offlineTime = TimeHelper.TimeStampToDateTime(data["OfflineTime"].ToString());
            FriendInfo friendInfo = new FriendInfo(uuid, name, heroType, power, level, offlineTime, num, num2, upgradeLevel);
            // isApply is read through its string form, so both a JSON boolean and the text true or
            // false parse. An absent key leaves IsApply as the constructor sets it.
            if (((IDictionary)data).Contains("isApply"))
            {
                friendInfo.IsApply = bool.Parse(data["isApply"].ToString());
            }

            return friendInfo;
        }
    }
}
