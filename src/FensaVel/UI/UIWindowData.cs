/*
 * Serializable plain data for one UI window: string keys, paths and names plus three boolean
 * flags, with no behaviour of its own.
 */
using FensaVel;
using UnityEngine;
using System;
using XLua;


namespace FensaVel.UI
{
    [System.Serializable]
    public class UIWindowData
    {
        public string KeyName;
        public string ParKeyName;
        public string RootPath;
        public string AssetName;
        public string ObjName;
        public string UIModule;
        public string WindowType;
        public bool EnableSpaceClose;
        public bool IsAutoLoad;
        public bool IsAutoDestroy;
    }
}
