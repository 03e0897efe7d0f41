/*
 * Owns the single xLua environment that all Lua code shares. The environment is created with a
 * loader that reads scripts from the "lua" asset bundle, started by requiring Main, ticked every
 * frame and disposed with the component. Other classes fetch Lua functions from its Global table,
 * so it must exist before they look anything up.
 */
using IxdeZo.AB;
using FensaVel.UI;
using System;
using UnityEngine;
using XLua;

namespace IxdeZo.Lua {
    /// <summary>
    /// Lua脚本管理，重要
    /// </summary>
    public class LuaBehavManager : MonoSingleton<LuaBehavManager> {

        public LuaEnv SharedLuaEnv;

        protected override void OnInit() {
            base.OnInit();

            SharedLuaEnv = new LuaEnv();
            SharedLuaEnv.AddLoader(ResourceLoader);
        }

        public void RunLua() {
            SharedLuaEnv.DoString("require 'Main'");
        }

        public void ReloadLuaScripts() {
            // The UI's Lua delegates are dropped before the Lua ReloadAll runs, and a missing
            // ReloadAll is skipped.
            Singleton<MMUIManager>.Instance.ClearAllLuaDelegate();
            Action reloadAction = SharedLuaEnv.Global.Get<Action>("ReloadAll");
            if (reloadAction != null) {
                reloadAction();
            }
            Debug.Log("reload lua scripts success");
        }

        void Update() {
            if (SharedLuaEnv != null) {
                SharedLuaEnv.Tick();
            }
        }

        void OnDestroy() {
            SharedLuaEnv.Dispose();
        }

        /// <summary>
        /// xLua calls this for each require, and the module name is used unchanged as the asset
        /// name in the bundle.
        /// </summary>
        byte[] ResourceLoader(ref string fileName)
        {
            TextAsset f = Singleton<AssetBundleManager>.Instance.GetAssetBundle("lua").LoadAsset<TextAsset>(fileName);
            return f.bytes;
        }
    }
}
