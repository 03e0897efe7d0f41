/*
 * Forwards save-data lifecycle events from C# into functions on the Lua LuaData table. Each public
 * method looks up its function in the shared Lua environment on first use, caches the delegate and
 * calls it. If the function is absent, the call does nothing and the lookup is tried again next
 * time. LuaGenConfig lists the types xLua needs bindings for, in both directions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Data;
using UnityEngine;
using XLua;

namespace IxdeZo.Lua {
    public class LuaDataManager : Singleton<LuaDataManager> {

        /// <summary>
        /// These cached Lua functions stay null until a lookup finds the function. Once set, a
        /// delegate is never fetched again, so it keeps calling the function found on that first
        /// lookup.
        /// </summary>
        DataVoidDelegate _initLuaData;
        DataVoidDelegate _saveLuaData;
        DataVoidDelegate _loadLuaData;
        DataVoidDelegate _refreshLuaData;
        DataVoidDelegate _resetLuaData;

        DataStringDelegate _loadLuaDataFromServer;


        //创建新角色数据初始化
        [SingletonData("NewHeroData")]
        public void InitLuaDataForNewHero() {
            if (_initLuaData == null) {
                // GetInPath walks the dotted path, so this needs a global LuaData table with an
                // Init field. Otherwise the result is null and no call is made.
                _initLuaData = MonoSingleton<LuaBehavManager>.Instance.SharedLuaEnv.Global.GetInPath<DataVoidDelegate>("LuaData.Init");
            }
            if (_initLuaData != null) {
                _initLuaData();
            }
        }

        //存储数据
        public void SaveLuaData() {
            if (_saveLuaData == null) {
                _saveLuaData = MonoSingleton<LuaBehavManager>.Instance.SharedLuaEnv.Global.GetInPath<DataVoidDelegate>("LuaData.Save");
            }
            if (_saveLuaData != null)
            {
                _saveLuaData();
            }
        }

        //载入数据
        public void LoadLuaData() {
            if (_loadLuaData == null) {
                _loadLuaData = MonoSingleton<LuaBehavManager>.Instance.SharedLuaEnv.Global.GetInPath<DataVoidDelegate>("LuaData.Load");
            }
            if (_loadLuaData != null)
            {
                _loadLuaData();
            }
        }

        /// <summary>
        /// The raw JSON text goes to Lua unchanged, and parsing is left to LuaData.LoadFromServer.
        /// </summary>
        public void LoadLuaDataFromServer(string jsonData) {
            if (_loadLuaDataFromServer == null)
            {
                _loadLuaDataFromServer = MonoSingleton<LuaBehavManager>.Instance.SharedLuaEnv.Global.GetInPath<DataStringDelegate>("LuaData.LoadFromServer");
            }
            if (_loadLuaDataFromServer != null)
            {
                _loadLuaDataFromServer(jsonData);
            }
        }

        //刷新数据
        public void RefreshLuaData() {
            if (_refreshLuaData == null) {
                _refreshLuaData = MonoSingleton<LuaBehavManager>.Instance.SharedLuaEnv.Global.GetInPath<DataVoidDelegate>("LuaData.Refresh");
            }
            if (_refreshLuaData != null)
            {
                _refreshLuaData();
            }
        }
        //重置角色数据
        public void ResetLuaData() {
            if (_resetLuaData == null) {
                _resetLuaData = MonoSingleton<LuaBehavManager>.Instance.SharedLuaEnv.Global.GetInPath<DataVoidDelegate>("LuaData.Reset");
            }
            if (_resetLuaData != null) {
                _resetLuaData();
            }
        }

        #region 注册Lua回调接口
        /// <summary>
        /// CSharpCallLua lets xLua convert a Lua function into these delegate types; without it,
        /// GetInPath could not produce them.
        /// </summary>
        [CSharpCallLua]
        public delegate void DataVoidDelegate();
        [CSharpCallLua]
        public delegate void DataStringDelegate(string jsonData);
        
        #endregion
    }

    /// <summary>
    /// XLua配置
    /// </summary>
    public static class LuaGenConfig {
        /// <summary>
        /// These are the types Lua scripts may call into: the UI widget, panel and tween types,
        /// plus Hashtable and ObscuredInt, which LuaCallExtension extends.
        /// </summary>
        [LuaCallCSharp(GenFlag.No)]
        public static List<Type> CustomLuaCallCS = new List<Type> {
            typeof(UnityEngine.Component),
            typeof(UnityEngine.GameObject),
            typeof(UIWidget),
            typeof(UIButton),
            typeof(UITexture),
            typeof(UIEventListener),
            typeof(UIPanel),
            typeof(UILabel),
            typeof(UISprite),
            typeof(UIScrollView),
            typeof(SpringPanel),
            typeof(TweenPosition),
            typeof(TweenScale),
            typeof(Hashtable),
            typeof(ObscuredInt),
        };

        /// <summary>
        /// These are the delegate types Lua functions are converted to; Action covers ReloadAll and
        /// the LuaWithMono callbacks.
        /// </summary>
        [CSharpCallLua]
        public static List<Type> CustomCSCallLua = new List<Type> {
            typeof(Predicate<ChestTaskInfo>),
            typeof(Action),
        };
    }
}
