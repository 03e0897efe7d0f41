/*
 * Builds account and hero requests from user, device, version and district data and sends them to
 * the server through ServerManager, then handles the replies that come back by event name. Login,
 * CreateHero, SelectHero, AskForChangeName and CheckWaitingStatus each send one named request;
 * OnServerMessage, once subscribed by InitEventListener, routes each reply to the matching
 * handler. On success the handlers update User.Me, the local and server data managers and the UI,
 * then raise ServerDataEvent and ResetEvent so other listeners can react to the same reply. On
 * failure most handlers show a popup or short message chosen by the reply's errorCode or error
 * field.
 */
using System;
using IxdeZo.UI;
using LitJson;
using FensaVel.Guider;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// Singleton that owns the account request and reply flow. The XLua attributes mark it for
    /// hotfix and set its Lua code generation flags.
    /// </summary>
    [Hotfix(HotfixFlag.Stateless)]
    [LuaCallCSharp(GenFlag.No)]
    public class AccountManager : Singleton<AccountManager>
    {
        /// <summary>
        /// Read from Unity's SystemInfo on every access and sent with login and hero-select
        /// requests.
        /// </summary>
        public string DeviceId
        {
            get
            {
                return SystemInfo.deviceUniqueIdentifier;
            }
        }

        /// <summary>
        /// Both delegates take the raw reply JSON, so subscribers read whichever fields they need
        /// from the same object the handlers used.
        /// </summary>
        public delegate void ServerDataEventHandler(JsonData data);
        public delegate void ResetEventHandler(JsonData data);

        /// <summary>
        /// Raised by the create, select and refresh handlers after the hero and server time have
        /// been updated, so subscribers see current state.
        /// </summary>
        public event ServerDataEventHandler ServerDataEvent;

        /// <summary>
        /// The null check means a reply with no subscribers is simply dropped. Handlers run
        /// synchronously, in the order they subscribed.
        /// </summary>
        public void OnServerDataEvent(JsonData data)
        {
            if (ServerDataEvent != null)
                ServerDataEvent(data);
        }

        /// <summary>
        /// Raised right after ServerDataEvent. In the select and refresh paths it runs inside a
        /// try, so a throwing subscriber is reported instead of stopping the scene load.
        /// </summary>
        public event ResetEventHandler ResetEvent;

        public void OnResetEvent(JsonData data)
        {
            if (ResetEvent != null)
                ResetEvent(data);
        }

        /// <summary>
        /// Must run before any request is sent, or the replies reach no handler. Running it twice
        /// subscribes twice, and every reply would then be handled twice.
        /// </summary>
        [SingletonData("InitEventListener")]
        public override void InitEventListener()
        {
            MonoSingleton<ServerManager>.Instance.OnServerMessageEvent += OnServerMessage;
        }

        /// <summary>
        /// Builds the login request from the user name, the local version code, the device id, the
        /// SDK login type, signature and MAC values, and the current district. The reply returns as
        /// the "login" event.
        /// </summary>
        public void Login(string userName)
        {
            var data = new JsonData();
            data["userName"] = userName;
            data["versionCode"] = GameManager.LocalVersionCode;
            data["deviceId"] = DeviceId;
            data["loginType"] = MMSDKBrige.LoginType.ToString();

            data["androidSign"] = SDKBridge.GetSign();
            data["mac"] = SDKBridge.GetDeviceMAC();

            data["districtId"] = DistrictManager.CurDistrict.DisId;
            MonoSingleton<ServerManager>.Instance.Send("login", data, "login");
        }

        /// <summary>
        /// userHeroId is the next number after the heroes already known. For example, with two
        /// heroes in HeroBaseList it sends 3. The list comes from the last login reply.
        /// </summary>
        public void CreateHero(HeroType type, string userHeroName)
        {
            var data = new JsonData();
            data["userId"] = User.Me.UserId;
            data["heroType"] = type.ToString();
            data["userHeroId"] = User.Me.HeroBaseList.Count + 1;
            data["userHeroName"] = userHeroName;
            data["versionCode"] = GameManager.LocalVersionCode;
            data["stamp"] = "empty";
            data["districtId"] = DistrictManager.CurDistrict.DisId;
            MonoSingleton<ServerManager>.Instance.Send("createHero", data, "createHero");
        }

        /// <summary>
        /// CheckTickConstant must run first, because NeedAllData and tick below read IsConstant and
        /// Tick, which depend on it.
        /// </summary>
        public void SelectHero(HeroBaseData hero)
        {
            MonoSingleton<LocalCacheDataManager>.Instance.CheckTickConstant(hero.HeroUUID);
            var data = new JsonData();
            data["HeroUUID"] = hero.HeroUUID;
            // Asks the server for the full hero data when the local copy fails validation or the
            // cache is not constant. Otherwise the client keeps and loads its own saved data.
            data["NeedAllData"] = !Singleton<ServerDataManager>.Instance.ValidateLocalData(hero.HeroUUID) || !MonoSingleton<LocalCacheDataManager>.Instance.IsConstant;
            data["versionCode"] = GameManager.LocalVersionCode;
            data["deviceId"] = DeviceId;
            // Sends the hero's last local save time from PlayerPrefsX under the key
            // "<HeroUUID>_LastSaveTime", as text.
            data["clientSaveTime"] = PlayerPrefsX.GetDateTime(hero.HeroUUID + "_LastSaveTime").ToString();
            data["tick"] = MonoSingleton<LocalCacheDataManager>.Instance.Tick;
            data["stamp"] = "empty";
            data["districtId"] = DistrictManager.CurDistrict.DisId;
            MonoSingleton<ServerManager>.Instance.Send("selectHero", data, "selectHero");
        }

        /// <summary>
        /// Only sends the request. The diamond cost and the new name are applied in
        /// HandleChangeName once the server confirms.
        /// </summary>
        public void AskForChangeName(string newName)
        {
            var data = new JsonData();
            data["HeroUUID"] = User.Me.CurHero.HeroUUID;
            data["NewName"] = newName;
            MonoSingleton<ServerManager>.Instance.Send("changeName", data, "changeName");
        }

        /// <summary>
        /// Clears IsHiding before asking, so a reply that still needs waiting can reopen the
        /// waiting popup. isCreate travels with the request and comes back in the reply's waiting
        /// data.
        /// </summary>
        public void CheckWaitingStatus(bool isCreate)
        {
            WaitingPopupUI.IsHiding = false;
            var data = new JsonData();
            data["IsCreate"] = isCreate;
            MonoSingleton<ServerManager>.Instance.Send("getWaitingStatus", data, "getWaitingStatus");
        }

        /// <summary>
        /// The tests are independent ifs on the event name. Names not listed here, such as replies
        /// meant for other managers, are ignored.
        /// </summary>
        public void OnServerMessage(string eventName, JsonData data)
        {
            if (eventName == "login")
                HandleLogin(data);
            if (eventName == "createHero")
                HandleCreateHero(data);
            if (eventName == "selectHero")
                HandleSelectHero(data);
            if (eventName == "refresh")
                HandleRefresh(data);
            if (eventName == "logout")
                HandleLogout(data);
            if (eventName == "changeName")
                HandleChangeName(data);
            if (eventName == "getWaitingStatus")
                HandleUpdateWaitingStatus(data);
        }

        /// <summary>
        /// isSuccess is cast directly to bool, so a reply whose isSuccess is not a JSON boolean
        /// throws here.
        /// </summary>
        private void HandleLogin(JsonData data)
        {
            var isSuccess = (bool)data["isSuccess"];
            if (isSuccess)
            {
                var heroBaseDataJson = data["userHeroInfo"];
                // Replaces the whole hero list with the one from the server. CreateHero later uses
                // this list's count.
                User.Me.HeroBaseList = JsonHelper.JsonToClasses<HeroBaseData>(heroBaseDataJson.ToJson());
                User.Me.UserId = data["userId"].ToString();
                var isRegister = (bool)data["isRegister"];
                // StartGame runs before the analytics calls. Registration and normal login differ
                // only in which statistics call follows.
                MonoSingleton<GameManager>.Instance.StartGame();
                if (isRegister)
                {
                    DataAnalysisManager.SharedInstance.SetAccount(User.Me.UserId, MMSDKBrige.SDKUserName, 1, "default");
                    SDKBridge.MiStatistics_Register(User.Me.UserId);
                }
                else
                {
                    DataAnalysisManager.SharedInstance.SetAccount(User.Me.UserId, MMSDKBrige.SDKUserName, 1, "default");
                    SDKBridge.MiStatistics_Login(User.Me.UserId,"1");
                }

                YueWenSDKBrige.SetServer(DistrictManager.CurDistrict.DisId.ToString(),MMSDKBrige.SDKUserName);
            }
            else
            {
                Debug.Log("loginFail");

                Action actionConfirm;
                // Error code 0 shows a message whose confirm button opens the URL sent in the
                // reply. Codes -1, 1 and 999 show messages whose confirm button quits the app, and
                // 999 shows the server's errorInfo text. Any other code only writes the log line.
                switch ((int)data["errorCode"])
                {
                    case 0:
                        actionConfirm = () =>
                        {
                            var url = data["url"].ToString();
                            Application.OpenURL(url);
                        };
                        MMUIManager.Instance.OpenWindow(
                            "WarnMessagePopup",
                            MMUIHelper.Hash("content", "版本已过期，请下载最新版本进行游戏", "action_confirm", actionConfirm)
                        );
                        break;
                    case -1:
                        actionConfirm = () => { Application.Quit(); };
                        MMUIManager.Instance.OpenWindow(
                            "WarnMessagePopup",
                            MMUIHelper.Hash("content", "该账号已封停，如有疑问请联系客服！", "action_confirm", actionConfirm)
                        );
                        break;
                    case 1:
                        actionConfirm = () => { Application.Quit(); };
                        MMUIManager.Instance.OpenWindow(
                            "WarnMessagePopup",
                            MMUIHelper.Hash("content", "服务器维护中，稍候再来试试吧！", "action_confirm", actionConfirm)
                        );
                        break;
                    case 999:
                        actionConfirm = () => { Application.Quit(); };
                        var info = data["errorInfo"].ToString();
                        MMUIManager.Instance.OpenWindow(
                            "WarnMessagePopup",
                            MMUIHelper.Hash("content", info, "action_confirm", actionConfirm)
                        );
                        break;
                }
            }
        }

        /// <summary>
        /// On success, the new hero is created locally from the names and ids the server echoes
        /// back, not from the values sent.
        /// </summary>
        private void HandleCreateHero(JsonData data)
        {
            var isSuccess = (bool)data["isSuccess"];
            if (isSuccess)
            {
                MMUIManager.Instance.OpenWindow("LoadingPopup");
                // Enum.Parse throws if HeroType in the reply is not a HeroType member name.
                var heroType = (HeroType)Enum.Parse(typeof(HeroType), data["HeroType"].ToString());
                var name = data["UserHeroName"].ToString();
                var heroUUID = data["HeroUUID"].ToString();
                User.Me.CreateNewHero(heroType, name, heroUUID);
                // The server time is refreshed before the events fire, so subscribers work from
                // the new clock.
                MonoSingleton<ServerManager>.Instance.RefreshTime(data["curTime"].ToString());
                OnServerDataEvent(data);
                OnResetEvent(data);
                Singleton<GameCountManager>.Instance.SetAccountEnable();

                if (MonoSingleton<MMSDKBrige>.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.QuickSDK)
                {
                    quicksdk.QuickSDK.getInstance().createRole(MonoSingleton<MMSDKBrige>.Instance.GameRoleInfo);
                }

                // The windows are switched only after the main scene has loaded. The SDK and log
                // calls that follow run right away, without waiting for the load.
                MonoSingleton<GameManager>.Instance.StartLoadMainScene(() =>
                {
                    MMUIManager.Instance.CloseWindow("CreateHeroWindow");
                    MMUIManager.Instance.OpenWindow("MenuFixWindow");
                    MMUIManager.Instance.OpenWindow("FightWindow");

                });

                IxviVexDataLog.LogRoles();
                IxviVexDataLog.LogLoginOff(1, 1);
                IxviVexBrige.OnSelectRole(name);
                LinYouSDKBrige.CreateRole(name);
                LinYouSDKBrige.SelectRole(heroUUID,name,"1",DistrictManager.CurDistrict.DisId.ToString(),DistrictManager.CurDistrict.DisName);
                YueWenSDKBrige.SetRoleName(DistrictManager.CurDistrict.DisId.ToString(),name,MMSDKBrige.SDKUserName);
                // The create path passes 2 as its last numeric argument here, while the select
                // path passes 2 in the same place. The server's curTime is sent for both time
                // fields.
                SanxiangSDK.SetRole(heroUUID,name,  DistrictManager.CurDistrict.DisId.ToString(),1,1,
                data["curTime"].ToString(),data["curTime"].ToString());
            }
            else
            {
                Debug.Log("Fail to create new hero");
                MessageHelper.ShowShortMessage(new string[] { data["error"].ToString() });
            }
        }

        /// <summary>
        /// Applies the select reply in order: hero identity, then hero data, server time, events,
        /// cached data, UI, offline bonus and SDK role reporting.
        /// </summary>
        private void HandleSelectHero(JsonData data)
        {
            var isSuccess = (bool)data["isSuccess"];
            if (isSuccess)
            {
                var heroType = (HeroType)Enum.Parse(typeof(HeroType), data["HeroType"].ToString());
                var name = data["UserHeroName"].ToString();
                var heroUUID = data["HeroUUID"].ToString();
                User.Me.SelectHero(heroType, name, heroUUID);
                // The server echoes the NeedAllData flag the client sent. When it is false, local
                // saved data is loaded; when it is true, recoveryData from the server is applied
                // and written through to local storage.
                var needAllData = (bool)data["NeedAllData"];
                if (!needAllData)
                    Singleton<LocalDataManager>.Instance.LoadAllData();
                else
                {
                    Singleton<ServerDataManager>.Instance.OnGetServerData(data["recoveryData"]);
                    Singleton<LocalDataManager>.Instance.SaveAllData();
                    MonoSingleton<LocalCacheDataManager>.Instance.SaveImmediately();
                    // Clears the per-hero "_needServerData" flag once server data has been saved,
                    // using the current hero's BaseKey.
                    PlayerPrefsX.SetBool(User.Me.CurHero.BaseKey + "_needServerData", false);
                }
                Singleton<OfflineBonusManager>.Instance.LastQuitTime = TimeHelper.TimeStampToDateTime(data["lastTime"].ToString());
                MonoSingleton<ServerManager>.Instance.RefreshTime(data["curTime"].ToString());
                OnServerDataEvent(data);
                // ResetEvent, the immediate cache save and the daily refresh share one try. An
                // exception from any of them skips the rest of the block and is sent through
                // SendSuspection with its text, and selection continues.
                try
                {
                    OnResetEvent(data);
                    MonoSingleton<LocalCacheDataManager>.Instance.SaveImmediately();
                    Singleton<DailyDataManager>.Instance.ConfirmRefresh();
                }
                catch (Exception ex)
                {
                    MonoSingleton<IxdeZo.AntiCheat.AntiCheatManager>.Instance.SendSuspection("刷新保存异常 ----- ex = " + ex.ToString());
                }

                // A stored diamond error message is parsed as JSON, sent immediately, then
                // cleared, so each stored message is sent only once.
                var msg = PlayerPrefsX.GetString(User.Me.CurHero.BaseKey + "_DiamondErrorMsg", string.Empty);
                if (!string.IsNullOrEmpty(msg))
                {
                    MonoSingleton<ServerManager>.Instance.SendImmediately("cheatSuspection", JsonMapper.ToObject(msg));
                    PlayerPrefsX.SetString(User.Me.CurHero.BaseKey + "_DiamondErrorMsg", string.Empty);
                }


                if (MonoSingleton<MMSDKBrige>.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.QuickSDK)
                {
                    quicksdk.QuickSDK.getInstance().enterGame(MonoSingleton<MMSDKBrige>.Instance.GameRoleInfo);
                }

                // Inside the load callback, the announcement popup and mail handling run only when
                // the Welcome first-open guider is finished. The cached order resend runs either
                // way.
                MonoSingleton<GameManager>.Instance.StartLoadMainScene(() =>
                {
                    MMUIManager.Instance.OpenWindow("MenuFixWindow");
                    MMUIManager.Instance.OpenWindow("FightWindow");
                    if (Singleton<GuiderManager>.Instance.FOGuiderList.Find((FirstOpenGuider guider) =>
                    {
                        return guider.Tag == GuiderTag.Welcome;
                    }).IsFinished)
                    {
                        Singleton<AnnouncementManager>.Instance.GetAnnouncementWhenLogin(data);
                        MMUIManager.Instance.OpenWindow("AnnouncementPopup");
                        Singleton<SDKPayMentManager>.Instance.HandleMailDealMails();
                    }
                    MonoSingleton<GameManager>.Instance.TryResendCachedOrder();
                });
                
                // Offline bonus is processed here without the popup that HandleRefresh may show.
                Singleton<OfflineBonusManager>.Instance.ProcessOfflineBonus();
                IxviVexDataLog.LogLoginOff(1, 0);
                LinYouSDKBrige.SelectRole(heroUUID, name, User.Me.CurHero.CurLevel.ToString(),DistrictManager.CurDistrict.DisId.ToString(),DistrictManager.CurDistrict.DisName);
                YueWenSDKBrige.SetRoleName(DistrictManager.CurDistrict.DisId.ToString(),name,MMSDKBrige.SDKUserName);
                SanxiangSDK.SetRole(heroUUID,name,  DistrictManager.CurDistrict.DisId.ToString(),1,2,
                data["curTime"].ToString(),data["curTime"].ToString());
            }
            else
            {
                // Code 2 reports that the hero is logged in on another client, and 999 shows the
                // server's errorInfo text. Both quit on confirm. Other codes only write the log
                // line.
                switch ((int)data["errorCode"])
                {
                    case 2:
                        var actionConfirm = (Action)(() => { Application.Quit(); });
                        MMUIManager.Instance.OpenWindow(
                            "WarnMessagePopup",
                            MMUIHelper.Hash("content", "当前角色已在其他客户端登录！", "action_confirm", actionConfirm)
                        );
                        break;
                    case 999:
                        actionConfirm = () => { Application.Quit(); };
                        var info = data["errorInfo"].ToString();
                        MMUIManager.Instance.OpenWindow(
                            "WarnMessagePopup",
                            MMUIHelper.Hash("content", info, "action_confirm", actionConfirm)
                        );
                        break;
                }
                Debug.Log("Fail to select this hero");
            }
        }

        /// <summary>
        /// Refresh repeats the select path's time, event and save steps without changing the hero,
        /// then handles mail, the offline bonus and cached requests.
        /// </summary>
        private void HandleRefresh(JsonData data)
        {
            var isSuccess = (bool)data["isSuccess"];
            if (isSuccess)
            {
                Singleton<OfflineBonusManager>.Instance.LastQuitTime = TimeHelper.TimeStampToDateTime(data["lastTime"].ToString());
                MonoSingleton<ServerManager>.Instance.RefreshTime(data["curTime"].ToString());
                OnServerDataEvent(data);
                try
                {
                    OnResetEvent(data);
                    MonoSingleton<LocalCacheDataManager>.Instance.SaveImmediately();
                    Singleton<DailyDataManager>.Instance.ConfirmRefresh();
                }
                catch (Exception ex)
                {
                    MonoSingleton<IxdeZo.AntiCheat.AntiCheatManager>.Instance.SendSuspection("刷新保存异常 ----- ex = " + ex.ToString());
                }

                Singleton<SDKPayMentManager>.Instance.HandleMailDealMails();
                Debug.Log("Refresh Success");
                // The bonus popup opens only when ProcessOfflineBonus returns more than 1, and
                // shows CachedOfflineBonus under the localized "offlineBonus" title.
                if (Singleton<OfflineBonusManager>.Instance.ProcessOfflineBonus() > 1)
                {
                    MMUIManager.Instance.OpenWindow(
                        "OfflineBonusPopup",
                        MMUIHelper.Hash(
                            "BonusData",
                            Singleton<OfflineBonusManager>.Instance.CachedOfflineBonus,
                            "Title",
                            Localization.Get("offlineBonus")
                        )
                    );
                }
                // A cached order and a cached request are resent only after a successful refresh,
                // each only when present.
                if (MonoSingleton<ServerManager>.Instance.CacheOrder != null)
                {
                    MonoSingleton<ServerManager>.Instance.CacheOrder.Send();
                }
                if (MonoSingleton<ServerManager>.Instance.CachedRequest != null)
                {
                    MonoSingleton<ServerManager>.Instance.CachedRequest.Resend();
                }
            }
            else
            {
                // Handles the same -1, 1 and 999 codes as login, each quitting on confirm. There
                // is no version-expired case here, and unknown codes only log.
                Action actionConfirm;
                switch ((int)data["errorCode"])
                {
                    case -1:
                        actionConfirm = () => { Application.Quit(); };
                        MMUIManager.Instance.OpenWindow(
                            "WarnMessagePopup",
                            MMUIHelper.Hash("content", "该账号已封停，如有疑问请联系客服！", "action_confirm", actionConfirm)
                        );
                        break;
                    case 1:
                        actionConfirm = () => { Application.Quit(); };
                        MMUIManager.Instance.OpenWindow(
                            "WarnMessagePopup",
                            MMUIHelper.Hash("content", "服务器维护中，稍候再来试试吧！", "action_confirm", actionConfirm)
                        );
                        break;
                    case 999:
                        actionConfirm = () => { Application.Quit(); };
                        var info = data["errorInfo"].ToString();
                        MMUIManager.Instance.OpenWindow(
                            "WarnMessagePopup",
                            MMUIHelper.Hash("content", info, "action_confirm", actionConfirm)
                        );
                        break;
                }

                Debug.Log("Fail to refresh game data");
            }
        }

        /// <summary>
        /// On a failed logout nothing happens. On success the whole game is reloaded.
        /// </summary>
        private void HandleLogout(JsonData data)
        {
            var isSuccess = (bool)data["isSuccess"];
            if (isSuccess)
                    MonoSingleton<GameManager>.Instance.ReloadGame();
        }

        private void HandleChangeName(JsonData data)
        {
            // Parses the text form of isSuccess instead of casting it, so a string value in that
            // field is also accepted.
            var isSuccess = bool.Parse(data["isSuccess"].ToString());
            if (isSuccess)
            {
                var newName = data["newName"].ToString();
                var heroInfo = User.Me.CurHero;
                // The price is subtracted from the local diamond count only after the server
                // confirms. The logged balance is read after the subtraction, and both values are
                // cast to int.
                heroInfo.Diamond = heroInfo.Diamond - Singleton<CommonData>.Instance.ChangeNamePrice;
                IxviVexDataLog.LogConsumeMoney(IxviVexDataLog.MoneyType.Diamond,
                    (int)Singleton<CommonData>.Instance.ChangeNamePrice,
                    (int)User.Me.CurHero.Diamond,
                    IxviVexDataLog.ConsumeChangeType.ChangeName, "0");
                User.Me.CurHero.UserHeroName = newName;
                // Broadcasts "ChangeName" on the "Data" channel after the name is set, so
                // listeners read the new name.
                Singleton<MessageManager>.Instance.CastEvent("Data", "ChangeName");
            }
            else
            {
                var error = data["error"].ToString();
                MessageHelper.ShowShortMessage(new string[] { error });
            }
        }

        /// <summary>
        /// Stores the waiting data in WaitingPopupUI.CurWaitingData before branching, so the popup
        /// and event listeners read the latest status.
        /// </summary>
        private void HandleUpdateWaitingStatus(JsonData data)
        {
            var isSuccess = bool.Parse(data["isSuccess"].ToString());
            if (isSuccess)
            {
                WaitingPopupUI.CurWaitingData = JsonHelper.Deserialize<WaitingPopupUI.WaitingData>(data["waitingData"].ToJson());
                // When no waiting is needed, the IsCreateHero flag chooses whether listeners
                // continue with creating or selecting a hero.
                if (!WaitingPopupUI.CurWaitingData.NeedWaiting)
                {
                    if (WaitingPopupUI.CurWaitingData.IsCreateHero)
                        Singleton<MessageManager>.Instance.CastEvent("WaitingEvent", "CreateHero");
                    else
                        Singleton<MessageManager>.Instance.CastEvent("WaitingEvent", "SelectHero");
                }
                else
                {
                    // The popup opens only when it is closed and not being hidden. Otherwise an
                    // "UpdateStatus" event refreshes whatever is showing. IsHiding is cleared by
                    // CheckWaitingStatus.
                    if (!MMUIManager.Instance.IsWindowOpen("WaitingPopup") && !WaitingPopupUI.IsHiding)
                        MMUIManager.Instance.OpenWindow("WaitingPopup");
                    else
                        Singleton<MessageManager>.Instance.CastEvent("WaitingEvent", "UpdateStatus");
                }
            }
            else
            {
                // On failure the server's error text is shown as a short message, and the waiting
                // data is left unchanged.
                var error = data["error"].ToString();
                MessageHelper.ShowShortMessage(new string[] { error });
            }
        }
    }
}
