/*
 * Adapts an MMUIBaseWindow so that its behaviour lives in a Lua table named by UIKeyName.
 * GenerateDelegate fetches that table's OnInit, OnOpen, OnClose, OnUpdate and OnDestroy functions,
 * and the window's overrides call whichever were found. ClearLuaDelegate drops them and resets
 * geneDelegate. The next OnWindowOpen then fetches them again and reruns OnInit before OnOpen.
 */
using System.Collections;
using IxdeZo.UI;
using XLua;
using UnityEngine;
using FensaVel.UI;

namespace IxdeZo.Lua
{
    [LuaCallCSharp(GenFlag.No)]
    public class UILuaBehavior : MMUIBaseWindow
    {
        /// <summary>
        /// This names the global Lua table that holds this window's functions and must be set
        /// before OnInitialize. For example, "Shop" gives paths such as "Shop.OnOpen".
        /// </summary>
        public string UIKeyName;

        [CSharpCallLua]
        public delegate void UIVoidDelegate();

        [CSharpCallLua]
        public delegate void UIOpenDelegate(Hashtable hash, MMUIWindowInfo windowInfoData);

        public override void LoadContent()
        {
            base.LoadContent();
        }

        /// <summary>
        /// True once GenerateDelegate has run, and false again after ClearLuaDelegate.
        /// </summary>
        private bool geneDelegate = false;
        private UIVoidDelegate onInit;
        private UIVoidDelegate onClose;
        private UIVoidDelegate onDestroy;
        private UIVoidDelegate onUpdate;

        private UIOpenDelegate onOpen;

        public override void OnInitialize()
        {
            base.OnInitialize();
            // The delegates are always refetched here; a function missing from the table leaves
            // its delegate null, and that hook is skipped.
            GenerateDelegate();
            if (onInit != null)
            {
                onInit();
            }
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // This branch is taken only if the delegates were never fetched or were cleared, and
            // onInit then runs before onOpen.
            if (!geneDelegate)
            {
                GenerateDelegate();
                if (onInit != null)
                {
                    onInit();
                }
            }
            if (onOpen != null)
            {
                onOpen(hash, windowInfoData);
            }
        }

        public override void OnWindowClose(Hashtable hash)
        {
            base.OnWindowClose(hash);
            if (onClose != null)
            {
                onClose();
            }
        }

        public void ClearLuaDelegate()
        {
            onInit = null;
            onClose = null;
            onDestroy = null;
            onUpdate = null;
            onOpen = null;
            geneDelegate = false;
        }

        public void GenerateDelegate()
        {
            onInit = MonoSingleton<LuaBehavManager>.Instance.SharedLuaEnv.Global.GetInPath<UIVoidDelegate>(UIKeyName + ".OnInit");
            onClose = MonoSingleton<LuaBehavManager>.Instance.SharedLuaEnv.Global.GetInPath<UIVoidDelegate>(UIKeyName + ".OnClose");
            onDestroy = MonoSingleton<LuaBehavManager>.Instance.SharedLuaEnv.Global.GetInPath<UIVoidDelegate>(UIKeyName + ".OnDestroy");
            onUpdate = MonoSingleton<LuaBehavManager>.Instance.SharedLuaEnv.Global.GetInPath<UIVoidDelegate>(UIKeyName + ".OnUpdate");
            onOpen = MonoSingleton<LuaBehavManager>.Instance.SharedLuaEnv.Global.GetInPath<UIOpenDelegate>(UIKeyName + ".OnOpen");
            geneDelegate = true;
        }

        /// <summary>
        /// Base cleanup runs before the Lua OnDestroy hook.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            if (onDestroy != null)
            {
                onDestroy();
            }
        }

        void Update()
        {
            if (onUpdate != null)
            {
                onUpdate();
            }
        }
    }
}
