/*
 * Drives the game's life cycle. Init starts the asset-bundle check, and AssetBundleUpdateComplete
 * then runs Lua, initializes local data and role-data logic, starts the pre-game music, opens the
 * login window and waits for the splash to end before the SDK login. StartGame opens hero
 * selection or hero creation, while StartLoadMainScene loads the stage and sets IsGameStart once
 * progress reaches 1. ReloadGame resets everything back to login. Pause, quit and logout save
 * local data and send cached events only after the game has started, and pause and quit also
 * require bGameDataError to be false.
 */
using System;
using UnityEngine;
using Vectrosity;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using FensaVel;
using FensaVel.UI;
using FensaVel.Guider;
using UI.UIScripts;
using IxdeZo.Lua;
using IxdeZo.Stage;
using IxdeZo.Data;
using IxdeZo.Utils;
using IxdeZo.AB;
using Pathfinding.Serialization.JsonFx;
using IxdeZo.AntiCheat;

namespace IxdeZo
{


    public class GameManager : MonoSingleton<GameManager>
    {
        /// <summary>
        /// Sent as versionCode in the logout request.
        /// </summary>
        public static int LocalVersionCode = 21;
        public static string LocalVersionName = "Ver1.1";

        bool IsInFocus = false;
        /// <summary>
        /// Set by ReloadGame so that a later Init skips the asset-bundle check.
        /// </summary>
        public static bool IsReload;
        /// <summary>
        /// Set only after the main scene finishes loading and cleared by ReloadGame; it gates the
        /// saves on pause, quit and logout.
        /// </summary>
        public static bool IsGameStart;
        public static bool BlockGame;
        /// <summary>
        /// While true, pause and quit skip saving and sending cached events.
        /// </summary>
        public static bool bGameDataError = false;

        private Action onLoadComplete;

        public void Init()
        {
            TimeDebugHelper.Insert("LoadGame", "Begin");

            Debug.logger.logEnabled = true;
            Application.targetFrameRate = 30;
            Localization.language = "Chinese";
    
         
            IxviVexBrige.OnLoadFinish(TimeDebugHelper.GetTime("LoadGame", "Begin", "End"));

            if (!IsReload)
            {
                CheckAssetBundle();
            }
        }

        void OnApplicationQuit()
        {
            if(IsGameStart == false) {
                return;
            }
            if(bGameDataError == false)
            {
                LocalDataManager.Instance.SaveAllData();
                MonoSingleton<LocalCacheDataManager>.Instance.SaveImmediately();
                MonoSingleton<ServerManager>.Instance.SendCachedEventToServer();
            }
        }

        void OnApplicationPause(bool pauseStatus)
        {
            // Going to the background saves and sends cached data, then calls SendSwitch even when
            // bGameDataError is set. Coming back reconnects through Reconnect after the game has
            // started, or through OutReconnect before that.
            if (pauseStatus)
            {
                if(IsGameStart == false) {
                    return;
                }
            
                if(bGameDataError == false)
                {
                    LocalDataManager.Instance.SaveAllData();
                    MonoSingleton<LocalCacheDataManager>.Instance.SaveImmediately();
                    MonoSingleton<ServerManager>.Instance.SendCachedEventToServer();
                }
                MonoSingleton<ServerManager>.Instance.SendSwitch();
                Debug.LogError("Save data when pause");
            }
            else
            {
                if(IsGameStart) {
                    MonoSingleton<ServerManager>.Instance.Reconnect();
                }
                else {
                    MonoSingleton<ServerManager>.Instance.OutReconnect();
                }
            }
        }

        public void StartGame()
        {
            IsInFocus = true;

            // The window opens 0.15 seconds later, timed to the 0.15-second fade.
            AlphaMaskTransition.Create().SimpleFadeInOut(0.15f);
            TimeHelper.StartDelayAction(() =>
            {
                if (User.Me.HeroBaseList.Count > 0)
                {
                    MMUIManager.Instance.OpenWindow("SelectHeroWindow");
                }
                else
                {
                    MMUIManager.Instance.OpenWindow("CreateHeroWindow");
                }
            }, 0.15f);
        }

        /// <summary>
        /// onLoadComplete is stored after Initialize is called. OnLoadProgress invokes it once
        /// progress reaches 1, after a 0.2-second delay.
        /// </summary>
        public void StartLoadMainScene(Action onComplete)
        {
            LocalDataManager.Instance.Refresh();
            StageShell.Instance.Initialize(OnLoadProgress);
            onLoadComplete = onComplete;
        }

        /// <summary>
        /// Clears ServerManager's cached request and pass fields and resets local data before
        /// showing login, so the next login starts without the old session.
        /// </summary>
        public void ReloadGame()
        {
            AlphaMaskTransition.Create().SimpleFadeInOut(0.3f);
            IsReload = true;
            IsGameStart = false;
            ServerManager.Instance.CachedRequest = null;
            ServerManager.Instance.PassKey = null;
            ServerManager.Instance.PassStamp = null;
            LocalDataManager.Instance.ResetData();
            MMUIManager.Instance.OpenWindow("LoginWindow");
            MMUIManager.Instance.CloseWindow("MenuFixWindow");
            MessageHelper.ShowShortMessage(new string[] { "账号注销成功!" });
            MMUIManager.UIRoot.GetComponent<UIPanel>().Refresh();
            if (GuiderManager.Instance.GuiderPanel != null)
            {
                MMUIHelper.DestroyAllChildren(GuiderManager.Instance.GuiderPanel);
            }
            StageShell.Instance.ResetGame();
        }

        public void SendLogoutRequest()
        {
            // Before the game has started there is nothing to save, so the login window opens
            // directly.
            if (!IsGameStart)
            {
                MMUIManager.Instance.OpenWindow("LoginWindow");
                return;
            }

            // Saved and sent before the logout, as on a pause.
            LocalDataManager.Instance.SaveAllData();
            MonoSingleton<LocalCacheDataManager>.Instance.SaveImmediately();
            MonoSingleton<ServerManager>.Instance.SendCachedEventToServer();

            JsonData logoutData = new JsonData();
            logoutData["myUUID"] = User.Me.CurHero.HeroUUID;
            logoutData["versionCode"] = LocalVersionCode;
            logoutData["sdkUserName"] = MMSDKBrige.SDKUserName;
            ServerManager.Instance.Send("newLogout", logoutData, "logout");
        }

        public void OnLoadProgress(float progress)
        {
            LoadProgressEvent.Instance.InvokeLoadProgressChange(progress, "Main");
            // The comparison is exact, so the finishing steps run only when the reported value is
            // exactly 1.0, and each such report schedules them again.
            if (progress == 1)
            {
                AlphaMaskTransition.Create().SimpleFadeInOut(0.2f);
                TimeHelper.StartDelayAction(() =>
                {
                    StageShell.Instance.Start();
                    IsGameStart = true;
                    MessageManager.Instance.CastEvent("AntiCheat", "StartGame");
                    MMUIManager.Instance.CloseWindow("LoadingPopup");
                    
                    Resources.UnloadUnusedAssets();
                    if (onLoadComplete != null)
                    {
                        onLoadComplete();
                    }
                }, 0.2f);
            }
        }

        public void CheckAssetBundle()
        {
            AssetBundleManager.Instance.UpdateAssetBundle();
        }
        
        /// <summary>
        /// Lua runs before InitGame, and local data and role-data logic are in place before the
        /// login window opens.
        /// </summary>
        public void AssetBundleUpdateComplete()
        {
            MonoSingleton<LuaBehavManager>.Instance.RunLua();
            InitGame();
            MonoSingleton<AntiCheatManager>.Instance.EnableCheatDetection();
            MMUIManager.Instance.OpenWindow("LoginWindow");
            TimeDebugHelper.Insert("LoadGame", "End");
            StartCoroutine(WaitToLogin());
        }

        IEnumerator WaitToLogin()
        {
            // Checked once per frame until the splash scene ends, and only then does the SDK login
            // start.
            while(SplashSceneManager.SplashEnd ==false)
            {
                yield return null;
            }
            MonoSingleton<MMSDKBrige>.Instance.SDKLogin();
        }

        /// <summary>
        /// LocalDataManager is set up in the order attributes, data, then listeners, and cache
        /// saving is enabled last.
        /// </summary>
        private void InitGame()
        {
            LocalDataManager.Instance.InitDataAttri();
            LocalDataManager.Instance.InitData();
            LocalDataManager.Instance.InitEventListener();
            InitDataLogic();
            StartPreBGM();
            
            MonoSingleton<LocalCacheDataManager>.Instance.EnableCacheSaving();
        }

        void StartPreBGM()
        {
            MonoSingleton<BGMManager>.Instance.StartPreBGM();
        }

        private void InitDataLogic()
        {
            // The same instance serves as both the hero and the monster data logic.
            RoleDataManager.Instance.InitRoleDataLogic(DataLogicManager.Instance, DataLogicManager.Instance);
        }

        public void TryResendCachedOrder()
        {
            // An order stored under the hero's UUID plus _CachedOrder is read and sent again, and
            // a deserialized null is skipped. The PlayerPrefs entry is not removed here.
            if(PlayerPrefs.HasKey(User.Me.CurHero.HeroUUID+"_CachedOrder")){
                string cachedOrderJson = PlayerPrefs.GetString(User.Me.CurHero.HeroUUID+"_CachedOrder");
                ServerManager.Instance.CacheOrder = JsonHelper.Deserialize<CachedOrder>(cachedOrderJson);
                if(ServerManager.Instance.CacheOrder != null){
                    ServerManager.Instance.CacheOrder.Send();
                }
            }
        }

    }
}
