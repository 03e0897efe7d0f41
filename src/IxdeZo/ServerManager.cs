/*
 * Runs the game's single WebSocket link to the game server: it opens and rebinds the socket,
 * unpacks each incoming JSON message into an event name and data, checks an optional signature,
 * and hands ordinary events to subscribers through OnServerMessageEvent. Outgoing traffic takes
 * one of three paths: SendImmediately always writes to the socket, Send hands registered event
 * names to per-event CacheDataHandler objects, and the waiting overload of Send shows a blocking
 * overlay until the matching reply arrives. Server time is counted locally in Update from the last
 * RefreshTime call. If no heartbeat has come for 60 seconds, Reconnect closes the socket, and the
 * close and error handlers reopen it while IsReconnecting is set. After the reopen,
 * OnWebSocketOpen sends a rebind request, and a successful reply triggers a "refresh" request.
 */
using System;
using BestHTTP.WebSocket;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using LitJson;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using FensaVel;
using FensaVel.UI;
using IxdeZo;
using IxdeZo.Data;
using IxdeZo.Encrypt.RC4Crypto;
using UnityEngine.Networking;
using XLua;

namespace IxdeZo
{
    [Hotfix]
    [LuaCallCSharp]
    public class ServerManager : MonoSingleton<ServerManager>
    {
        /// <summary>
        /// Default endpoints; ServerUri is overwritten by Connect with the chosen district address
        /// before each new socket is built.
        /// </summary>
        public static string MainServerUri = "http://203.0.113.10/";
        public static string ServerUri = "ws://203.0.113.11:7272";
        public static string ApkServerUri = "http://203.0.113.12/";
        public System.Action DailyCommonRefreshServer;
        public System.Action DailySignUpRefreshServer;

        //服务器通知 日常数据 回应后的刷新事件
        public delegate void OnServerMessageDelegate(string eventName, JsonData data);
        /// <summary>
        /// Raised for every event that reaches the default branch of OnWebSocketMessage, before the
        /// built-in handling for "needRefreshCommonData" runs.
        /// </summary>
        public event OnServerMessageDelegate OnServerMessageEvent;
        public void OnServerMessage(string eventName, JsonData data)
        {
            if (OnServerMessageEvent != null)
                OnServerMessageEvent(eventName, data);
            // On a common-data refresh, both daily callbacks run first and
            // DailyDataManager.ConfirmRefresh runs last.
            if (eventName == "needRefreshCommonData")
            {
                if (DailyCommonRefreshServer != null)
                    DailyCommonRefreshServer();
                if (DailySignUpRefreshServer != null)
                    DailySignUpRefreshServer();
                DailyDataManager.Instance.ConfirmRefresh();
            }
			if(eventName == "needRefreshSignUp")
			{
			}
        }

        #region Data
        //等待回应的EventName
        public string WaitEventName { get; private set; }
        //是否在等待服务器回应;
        public bool IsWaiting { get; private set; }
        //用于显示Waiting状态的遮罩层GameObject
        public GameObject WaitingObj { get; private set; }
        //WebSocket 实例
        public WebSocket EDWebSocket { get; private set; }
        
        //服务器当前时间
        public DateTime CurrentServerTime { get; private set; }

        /// <summary>
        /// Counts failed reconnects since the last success; OnReconnectFail gives up when it
        /// reaches 3, and OnReconnectSuccess sets it back to 0.
        /// </summary>
        public int ReconnectTime = 0;//重连次数
        /// <summary>
        /// Holds the last waited request so it can be sent again later; it is cleared when a
        /// message arrives whose event name equals the request's own event name.
        /// </summary>
        public CachedWaitingRequest CachedRequest = null;//重连之前发出的请求内容
        public bool IsReconnecting { get; private set; }
        /// <summary>
        /// Maps an event name to the handler that collects outgoing data for that event; it is
        /// filled by InitializeCachedDataList and read by Send.
        /// </summary>
        public Dictionary<string, CacheDataHandler> CachedDataList = new Dictionary<string, CacheDataHandler>();//缓存数据表
        /// <summary>
        /// Set on every Connect; Reconnect only closes the socket when this holds an address.
        /// </summary>
        public string CachedDistrictUri = string.Empty;
        /// <summary>
        /// Server-clock time of the last sign of life; Update compares it with CurrentServerTime to
        /// detect a silent link.
        /// </summary>
        public DateTime LastHeartBeatTime;
        /// <summary>
        /// Arms the 60-second timeout; it turns true only after a heartbeat is answered while time
        /// counting runs, and Update clears it once a reconnect starts.
        /// </summary>
        public bool GetHeartBeat = false;

        public CachedOrder CacheOrder; //授权票据
        /// <summary>
        /// Key and stamp come from a selectHero or createHero reply; PassKey decrypts incoming
        /// signatures and PassStamp is attached to waited requests.
        /// </summary>
        public string PassKey;
        public string PassStamp;
        #endregion
 
        #region Method
        /// <summary>
        /// 服务器管理工具初始化
        /// </summary>
        public void Init()
        {
            // The old socket's handlers are removed before it is closed, so its close or error
            // callbacks no longer reach this manager and cannot force-open the replacement.
            if (EDWebSocket != null)
            {
                EDWebSocket.OnOpen -= OnWebSocketOpen;
                EDWebSocket.OnClosed -= OnWebSocketClosed;
                EDWebSocket.OnError -= OnWebSocketError;
                EDWebSocket.OnMessage -= OnWebSocketMessage;
                EDWebSocket.Close();
            }
            EDWebSocket = new WebSocket(new Uri(ServerUri));
            EDWebSocket.OnOpen += OnWebSocketOpen;
            EDWebSocket.OnClosed += OnWebSocketClosed;
            EDWebSocket.OnError += OnWebSocketError;
            EDWebSocket.OnMessage += OnWebSocketMessage;
        
            // Removing the handler before adding it keeps RefreshData subscribed once, however
            // often Init runs.
            OnServerMessageEvent -= RefreshData;
            OnServerMessageEvent += RefreshData;
        }

        /// <summary>
        /// 连接当前默认服务器
        /// </summary>
        public void ConnectCurServer()
        {
            // Requires DistrictManager.CurDistrict to be set; OutReconnect checks this before
            // calling.
            Connect(DistrictManager.CurDistrict.DisUrl);

        }
        /// <summary>
        /// 尝试与服务器建立WebSocket连接
        /// </summary>
        /// <param name="serverUri">服务器地址</param>
        public void Connect(string serverUri)
        {
            // Storing the address here lets Reconnect tell that a connection was attempted at
            // least once.
            CachedDistrictUri = serverUri;

            ServerUri = serverUri;
            // Init builds a new socket from ServerUri, so ServerUri must be assigned first.
            Init();
            EDWebSocket.Open();
            // The overlay stays up until OnWebSocketOpen hides it, or until a reconnect success
            // does.
            SetWaitObjState(true);
        }

        /// <summary>
        /// 跳出重连
        /// </summary>
        public void OutReconnect()
        {
            if (EDWebSocket.IsOpen == false && DistrictManager.CurDistrict != null)
                ConnectCurServer();

        }

        /// <summary>
        /// 手动关闭服务器连接 
        /// </summary>
        public void Close()
        {
            EDWebSocket.Close();
        }

        /// <summary>
        /// 初始化需要缓存的event
        /// </summary>
        public void InitializeCachedDataList()
        {
            // Each name gets its own handler GameObject, and the number is the interval passed to
            // CacheDataHandler.Init; Send only defers events registered here.
            CreateCacheEvent("heroCommonData", 5f);
            CreateCacheEvent("heroTotalAttri", 5f);
            CreateCacheEvent("guildTaskCommonData", 5f);
            CreateCacheEvent("heroGeniusData", 5f);
            CreateCacheEvent("heroSkillData",5f);
            CreateCacheEvent("heroEquipData",5f);
            CreateCacheEvent("heroFashionData",5f);
            CreateCacheEvent("heroRefineData",5f);
            CreateCacheEvent("heroItemData",5f);
            CreateCacheEvent("heroAttriData", 5f);
            CreateCacheEvent("heroArtifactData", 5f);
            CreateCacheEvent("taskData", 5f);
            CreateCacheEvent("gameStatisticData", 5f);
            CreateCacheEvent("activityData", 5f);
            CreateCacheEvent("heroTotalAttri", 60f);

			CreateCacheEvent ("happySeven", 5f);

			CreateCacheEvent ("petData", 5f);
			CreateCacheEvent ("petSlot", 5f);

			CreateCacheEvent("saveEquipedJewelData", 5f);
			CreateCacheEvent ("saveBagJewelData", 5f);
            CreateCacheEvent("cheatSuspection", 5f);
            CreateCacheEvent("totemData", 2f);
            CreateCacheEvent("adventureData", 2f);
            CreateCacheEvent("gameSettingData", 2f);
			CreateCacheEvent("saveGameCountData", 2f);
        }

        /// <summary>
        /// 将所有缓存事件的Send方法立即执行
        /// </summary>
        public void SendCachedEventToServer()
        {
            // Forces every handler to send what it holds, for example before the client switches
            // server or leaves.
            foreach (CacheDataHandler cache in CachedDataList.Values)
            {
                cache.ImmediatelySendData();
            }
        }

        /// <summary>
        /// 发送切换服务器
        /// </summary>
        public void SendSwitch()
        {
            // Tells the server which hero is leaving which district; it bypasses the handler cache
            // so the message goes out at once.
            JsonData curHero = new JsonData();
            curHero["HeroUUID"] = User.Me.CurHero.HeroUUID;
            curHero["DistrictId"] = DistrictManager.CurDistrict.DisId;
            SendImmediately("switchOut", curHero);
        }

        private void OnWebSocketClosed(WebSocket webSocket, UInt16 code, string message)
        {
            Debug.LogError("socket closed : " + message);
            // While reconnecting, a close, including the one Reconnect triggers itself, leads
            // straight to a new open attempt.
            if (IsReconnecting)
                EDWebSocket.ForceOpen();
        }

        private void OnWebSocketError(WebSocket webSocket, Exception ex)
        {
            Debug.LogError("some error occured : " + ex);
            // Only socket-level failures carry an error code worth logging; other exceptions are
            // just logged as a whole.
            if (ex.InnerException is SocketException)
            {
                SocketException socketInnerException = ex.InnerException as SocketException;
                Debug.Log("error code = " + socketInnerException.ErrorCode);
            }
            if (IsReconnecting)
                EDWebSocket.ForceOpen();
        }

        private void OnWebSocketOpen(WebSocket webSocket)
        {
            // Before the game has started, an open is a first connect: the handler cache is built
            // and a pending login is resent. Afterwards, an open means a reconnect succeeded, and
            // the hero is rebound to this device.
            if (GameManager.IsGameStart == false)
            {
                SetWaitObjState(false);
                InitializeCachedDataList();
              
                if (CachedRequest != null && CachedRequest.EventName == "login")
                {
                    CachedRequest.Resend();
                }
            }else
            {
                Debug.Log("Reconnect success");
                OnReconnectSuccess();
                SendRebindRequest();
            }
        }

        private void OnWebSocketMessage(WebSocket webSocket, string message)
        {
            // Any incoming message counts as a sign of life for the heartbeat timeout in Update.
            LastHeartBeatTime = CurrentServerTime;
            JsonData jsonObject = JsonMapper.ToObject(message);
            string eventName = jsonObject["eventName"].ToString();
            JsonData data = jsonObject["data"];

            //如果是选角成功的返回则获取通讯密钥
            if (eventName == "selectHero" || eventName == "createHero")
            {
                PassKey = jsonObject["key"].ToString();
                PassStamp = jsonObject["stamp"].ToString();
            }
            //检测通讯验证密钥
            if (jsonObject.ContainsKey("sign") && PassKey != null)
            {
                bool isSucess = CheckKey(data.ToJson(), jsonObject["sign"].ToString());
                if (isSucess == false)
                {
                    System.Action action = () =>
                    {
                        Application.Quit();
                    };
                    MessageHelper.ShowNormalText("检测到网络数据异常", "网络数据异常", action);
                    GameManager.BlockGame = true;
                    return;
                }
            }

            Debug.Log("recieve event: " + eventName);
            switch (eventName)
            {
                // Heartbeat, suspension and login-elsewhere messages are handled here and never
                // reach OnServerMessageEvent or the waiting state.
                case "heartBeat": //心跳包询问;
                    Debug.Log(message);
                    HeartBeatAnswer();
                    break;
                case "suspend":
                    System.Action suspendAction = () =>
                    {
                        Application.Quit();
                    };
                    Singleton<MMUIManager>.Instance.OpenWindow("WarnMessagePopup", MMUIHelper.Hash("content", "该账号已封停，如有疑问请联系客服！", "action_confirm", suspendAction));

                    break;
                case "loginElsewhere":
                    System.Action kickOutAction = () =>
                    {
                        Application.Quit();
                    };
                    Singleton<MMUIManager>.Instance.OpenWindow("WarnMessagePopup", MMUIHelper.Hash("content", "账号在其他设备登录！", "action_confirm", kickOutAction));
              
                    break;
                default:
                    // A reply whose name matches the awaited event ends the wait and hides the
                    // overlay; other replies leave it up.
                    if (IsWaiting && eventName == WaitEventName)
                    {
                        SetWaitEvent(false, string.Empty);
                    }
                    if (CachedRequest != null && CachedRequest.EventName == eventName)
                    {
                        CachedRequest = null;
                    }
                    OnServerMessage(eventName, data);
                    break;

            }
        }
        /// <summary>
        /// 立即发包
        /// </summary>
        /// <param name="eventName"></param>
        /// <param name="data"></param>
        public void SendImmediately(string eventName, JsonData data)
        {
            // No cache lookup and no stamp: the message is written to the socket exactly as given.
            JsonData jsonObject = new JsonData();
            jsonObject["eventName"] = eventName;
            jsonObject["data"] = data;
            EDWebSocket.Send(jsonObject.ToJson());
        }
        public void Send(string eventName, JsonData data)
        {
            CacheDataHandler cacheData;
            // A registered event is stored in its handler and not sent now; only names missing
            // from CachedDataList go straight to the socket.
            if (CachedDataList.TryGetValue(eventName, out cacheData) && cacheData != null)
            {
                cacheData.CacheData(data);
                return;
            }
            Debug.Log("send event :" + eventName);
            JsonData jsonObject = new JsonData();
            jsonObject["eventName"] = eventName;
            jsonObject["data"] = data;
            EDWebSocket.Send(jsonObject.ToJson());
        }
        public void Send(string eventName, JsonData data, string waitEvent)
        {
            Debug.Log("send event :" + eventName);
            //缓存需要重发的请求
            if (!CachedWaitingRequest.NoCachedEventList.Contains(eventName))
            {
                CachedRequest = new CachedWaitingRequest(eventName, data, waitEvent);
            }
            SetWaitEvent(true, waitEvent);
            JsonData jsonObject = new JsonData();
            jsonObject["eventName"] = eventName;
            jsonObject["data"] = data;
            // Only this waited path attaches the session stamp, and only after a hero has been
            // selected or created.
            if (PassStamp != null)
                jsonObject["stamp"] = PassStamp;
            EDWebSocket.Send(jsonObject.ToJson());
        }
        /// <summary>
        /// 记录用户的行为情况，存入数据库用于统计分析
        /// </summary>
        /// <param name="behaviorKey"></param>
        /// <param name="behaviorData"></param>
        public void UserBehavior(string behaviorKey, string behaviorData)
        {
            // Goes through Send, so it is deferred only if "userBehavior" has been registered as a
            // cached event. The time field uses the device clock, not CurrentServerTime.
            JsonData jsonData = new JsonData();
            jsonData["uuid"] = User.Me.CurHero.HeroUUID;
            jsonData["userName"] = User.Me.CurHero.UserHeroName;
            jsonData["behaviorKey"] = behaviorKey;
            jsonData["behaviorData"] = behaviorData;
            jsonData["time"] = DateTime.Now.ToString();
            Send("userBehavior", jsonData);
        }

        private void WriteLine(string eventName, string json)
        {
            string sendInfo = eventName + "," + json + "," + DateTime.Now;
            using (StreamWriter sw = new StreamWriter("D:\\TimeLog.txt", true))
            {
                sw.WriteLine(sendInfo);
            }
        }
        /// <summary>
        /// 强制校正客户端时间跟服务器时间
        /// </summary>
        /// <param name="timeStamp"></param>
        public void RefreshTime(string timeStamp)
        {
            // Resets the local clock base, so Update computes server time as this timestamp plus
            // the seconds counted since this call.
            CurrentServerTime = TimeHelper.TimeStampToDateTime(timeStamp);
            gameStartTime = TimeHelper.TimeStampToDateTime(timeStamp);
            LastHeartBeatTime = CurrentServerTime;
            startCountTime = true;
            timeCount = 0;
            Debug.Log("curTime = " + CurrentServerTime);

        }

        private DateTime gameStartTime;
        private bool startCountTime = false;
        private float timeCount = 0;
        void Update()
        {
            //更新服务器当前时间
            if (startCountTime)
            {
                // Elapsed time is cut to whole seconds and split into hours, minutes and seconds.
                // For example, 3725.7 gives k = 3725, h = 1, m = 2, s = 5, so the base time plus
                // 1:02:05 becomes the new value.
                timeCount += Time.deltaTime;
                int k = (int)timeCount;
                int h = k / 3600;
                int m = (k - h * 3600) / 60;
                int s = k - h * 3600 - m * 60;
                CurrentServerTime = gameStartTime + new TimeSpan(h, m, s);

                TimeSpan timeSpan = CurrentServerTime - LastHeartBeatTime;
                // A reconnect starts only when 60 or more seconds have passed since the last
                // message or heartbeat and a heartbeat has been seen since time counting began.
                // Clearing the flag stops the next frame from starting another reconnect.
                if (timeSpan.TotalSeconds >= 60 && GetHeartBeat == true)
                {
                    Reconnect();
                    GetHeartBeat = false;
                }
            }
        }
        /// <summary>
        /// 重新绑定账号与设备
        /// </summary>
        public void SendRebindRequest()
        {
            JsonData rebindData = new JsonData();
            rebindData["myUUID"] = User.Me.CurHero.HeroUUID;
            rebindData["deviceId"] = AccountManager.Instance.DeviceId;
            // Waits for the "reConnect" reply, which RefreshData answers with a "refresh" request
            // when it reports success.
            Send("reConnect", rebindData, "reConnect");
            Debug.Log("start to rebind my uuid");
        }
        public void OnReconnectFail()
        {
            ReconnectTime++;
            // The first and second failures retry at once; the third shows a popup whose confirm
            // button quits the application.
            if (ReconnectTime >= 3)
            {
                SetWaitObjState(false);
                System.Action action = () =>
                {
                    Application.Quit();
                };
                Singleton<MMUIManager>.Instance.OpenWindow("WarnMessagePopup", MMUIHelper.Hash("content", "服务器无响应,请检查网络连接", "action_confirm", action));
            }
            else //再次尝试重新连接
            {
                Reconnect();
            }
        }
        public void OnReconnectSuccess()
        {
            // Clearing IsReconnecting stops the close and error handlers from forcing the socket
            // open again.
            ReconnectTime = 0;
            IsReconnecting = false;
            SetWaitObjState(false);
        }
        /// <summary>
        /// 尝试重新连接服务器
        /// </summary>
        public void Reconnect()
        {
            Debug.Log("try to reconnect to server");
            IsReconnecting = true;
            // The overlay continues its current wait animation rather than resetting it. Closing
            // the socket makes OnWebSocketClosed call ForceOpen, because IsReconnecting is now
            // set.
            SetWaitObjState(true,true);
            if(CachedDistrictUri!=string.Empty)
                EDWebSocket.Close();
        }
        private void HeartBeatAnswer()
        {
            JsonData jsonObject = new JsonData();
            // The reply goes through Send, so it is sent directly unless "heartBeat" is registered
            // as a cached event.
            jsonObject["type"] = "pong";
            Send("heartBeat", jsonObject);
            if (startCountTime)
            {
                LastHeartBeatTime = CurrentServerTime;
                GetHeartBeat = true;
            }
        }
        private void RefreshData(string eventName, JsonData data)
        {
            // Handles replies to both isAlive and reConnect: on success it asks for a full refresh
            // with the local version code; on failure it only reacts to the error for a login on
            // another device.
            if (eventName == "isAlive"||eventName == "reConnect")
            {
                bool isSuccess = (bool)data["isSuccess"];
                if (isSuccess)
                {
                    Debug.Log("Send refresh request");
                    JsonData jsonObject = new JsonData();
                    jsonObject["myUUID"] = User.Me.CurHero.HeroUUID;
                    jsonObject["versionCode"] = GameManager.LocalVersionCode;
                    Send("refresh", jsonObject, "refresh");
                }else
                {
                    var errorCode = (int) data["errorCode"];
                    if (errorCode == (int)ErrorCode.LoginInAnotherDevice)
                    {
                        System.Action action = () =>
                        {
                            Application.Quit();
                        };
                        Singleton<MMUIManager>.Instance.OpenWindow("WarnMessagePopup", MMUIHelper.Hash("content", "当前角色已在其他客户端登录！", "action_confirm", action));
                    }
                }
            }
        }
        private void CreateCacheEvent(string eventName, float invokeTime)
        {
            // A name that is already registered is skipped, so the first interval given for an
            // event is the one that stays.
            if (!CachedDataList.ContainsKey(eventName))
            {
                GameObject cacheObj = new GameObject(eventName + "_DataCache");
                CacheDataHandler handler = cacheObj.AddComponent<CacheDataHandler>();
                handler.Init(eventName, invokeTime);
                CachedDataList.Add(eventName, handler);
            }
        }
        /// <summary>
        /// Waiting state and overlay visibility change together; ending the wait always hides the
        /// overlay, even if another request is still pending.
        /// </summary>
        private void SetWaitEvent(bool isShow, string waitEvent)
        {
            if (isShow == true)
            {
                IsWaiting = true;
                WaitEventName = waitEvent;
                SetWaitObjState(true);
            }
            else
            {
                IsWaiting = false;
                WaitEventName = string.Empty;
                SetWaitObjState(false);
            }
        }
        private void SetWaitObjState(bool isShow)
        {
            SetWaitObjState(isShow,false);
        }
        private void SetWaitObjState(bool isShow,bool isContinue)
        {
            // The overlay is created on first use and placed under the scene object named
            // "UIRoot", which must exist at that moment. It sits at local z of -2000 in front of
            // the other UI.
            if (WaitingObj == null)
            {
                WaitingObj = Instantiate(Resources.Load("NewResource/Prefab/Common/WaitingObj")) as GameObject;
                Transform UIRoot = GameObject.Find("UIRoot").transform;
                WaitingObj.transform.SetParent(UIRoot);
                WaitingObj.transform.localScale = Vector3.one;
                WaitingObj.transform.localPosition = new Vector3(0, 0, -2000);
                WaitingObj.transform.localRotation = Quaternion.identity;
            }
            if (isShow == true)
            {
				WaitingObj.SetActive(true);
                // ContinueWaiting keeps the overlay's progress across reconnect attempts, while
                // Reset starts it again for an ordinary wait.
                if (isContinue)
                {
                    WaitingObj.GetComponent<WaitingController>().ContinueWaiting();
                }
                else
                {
                    WaitingObj.GetComponent<WaitingController>().Reset();
                }
            }
            else
            {
                WaitingObj.SetActive(false);
            }
        }
        private bool CheckKey(string input, string checkPass)
        {
            // When the secure connection setting is off, every signature passes.
            if (UniData.Instance.EnableSecureConnection == false)
            {
                return true;
            }
            // The payload is upper-cased and stripped of backslashes before hashing, and the
            // signature is RC4-decrypted with PassKey; the two must match exactly, with the hash
            // as a lowercase hex string.
            string md5Input = GetMD5String(input.ToUpper().Replace("\\", string.Empty));
            string originalCheck = RC4.Decrypt(checkPass, PassKey);
            Debug.Log(md5Input);
            Debug.Log(originalCheck);
            return originalCheck == md5Input;
        }
        /// <summary>
        /// Returns the 32-character lowercase hexadecimal MD5 of the UTF-8 bytes of the input.
        /// </summary>
        string GetMD5String(string input)
        {
            MD5 md5Hash = MD5.Create();
            // Convert the input string to a byte array and compute the hash.
            byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
            // Create a new Stringbuilder to collect the bytes and create a string.
            StringBuilder sBuilder = new StringBuilder();
            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.Append(data[i].ToString("x2"));
            }
            // Return the hexadecimal string.
            return sBuilder.ToString();
        }
        #endregion
    }
}
