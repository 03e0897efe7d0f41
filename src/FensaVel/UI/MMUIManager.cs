/*
 * Keeps one descriptor per configured UI window, built from the local window data table, and uses
 * them to open, close and stack windows under the scene object named "UIRoot". A descriptor loads
 * its prefab from Resources on first use, instantiates it hidden, parents it, activates it and
 * calls the window component's open hook; the manager then raises an "OpenPage" or "ClosePage"
 * event to subscribers. Opening a Page-type window first closes every active non-Fixed window
 * outside that page's root path, then opens any missing ancestors parent-first so each window has
 * a live parent transform. Popups are tracked in an active list and can be queued with arguments,
 * and every CloseWindow call then opens the next queued popup, if any. InitLocalData must run
 * before any lookup, because every lookup indexes the dictionary it fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.alriro.lib.core;
using UnityEngine;
using IxdeZo.Lua;
using IxdeZo.Data;

namespace FensaVel.UI
{
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public class MMUIWindowInfo
    {
        /// <summary>
        /// Resources folder prefix. LoadAssetPrefab appends WindowKeyName, not AssetName, so key
        /// "Shop" loads "NewResource/UIWindowPrefab/Shop".
        /// </summary>
        public static string ResPath = "NewResource/UIWindowPrefab/";

        /// <summary>
        /// Enum.Parse throws ArgumentException when the data's module or window type string is not
        /// a member name. InitPosition is always zero, so windows sit at their parent's local
        /// origin.
        /// </summary>
        public MMUIWindowInfo(UIWindowData windowData)
        {
            WindowKeyName = windowData.KeyName;
            WindowParentKeyName = windowData.ParKeyName;
            AssetName = windowData.AssetName;
            ObjName = windowData.ObjName;
            RootPathString = windowData.RootPath;
            InitPosition = Vector3.zero;
            UIModule = (UIModuleEnum)Enum.Parse(typeof(UIModuleEnum), windowData.UIModule);
            WindowType = (UIWindowType)Enum.Parse(typeof(UIWindowType), windowData.WindowType);
            EnableSpaceClose = windowData.EnableSpaceClose;
            IsAutoLoad = windowData.IsAutoLoad;
            IsAutoDestroy = windowData.IsAutoDestroy;
        }

        public string WindowKeyName { get; private set; }

        public string WindowParentKeyName { get; private set; }

        /// <summary>
        /// The key "UIRoot" marks a top-level window and yields null. Any other parent key must be
        /// in the manager's dictionary, or the lookup throws KeyNotFoundException.
        /// </summary>
        public MMUIWindowInfo ParentUIWindow
        {
            get
            {
                if (WindowParentKeyName == "UIRoot")
                {
                    return null;
                }
                else
                {
                    return MMUIManager.Instance.AllUIWindowInfo[WindowParentKeyName];
                }
            }
        }

        public GameObject WindowObject { get; private set; }

        public UnityEngine.Object LoadedAsset { get; private set; }

        /// <summary>
        /// Looked up with GetComponent on every access rather than cached. It is null until
        /// CreateWindowObject has run, and again after the object is destroyed.
        /// </summary>
        public MMUIBaseWindow UIWindowComp
        {
            get
            {
                if (WindowObject != null)
                {
                    return WindowObject.GetComponent<MMUIBaseWindow>();
                }
                else
                {
                    return null;
                }
            }
        }

        public string RootPathString { get; private set; }

        public UIWindowType WindowType { get; private set; }

        public bool EnableSpaceClose { get; set; }

        public bool IsAutoLoad { get; private set; }

        public bool IsAutoDestroy { get; private set; }

        public string AssetName { get; private set; }

        public string ObjName { get; private set; }

        public UIModuleEnum UIModule { get; private set; }

        /// <summary>
        /// Returns MainMenu for every window, whatever the window data holds.
        /// </summary>
        public GameSceneEnum Scene
        {
            get
            {
                return GameSceneEnum.MainMenu;
            }
        }

        public Vector3 InitPosition { get; private set; }

        /// <summary>
        /// activeSelf reads only the object's own flag, so a window under an inactive parent still
        /// counts as active.
        /// </summary>
        public bool IsActived
        {
            get
            {
                return WindowObject != null && WindowObject.activeSelf;
            }
        }

        /// <summary>
        /// The order matters: the object is created hidden, parented, then activated before the
        /// open hook runs and the event fires. For a non-root window, the parent's WindowObject
        /// must already exist; RecursivelyOpenWindow ensures this for pages.
        /// </summary>
        public void ShowPage(Hashtable hash)
        {
            CreateWindowObject();
            if (WindowParentKeyName == "UIRoot")
            {
                SetParent(MMUIManager.UIRoot);
            }
            else
            {
                SetParent(ParentUIWindow.WindowObject.transform);
            }

            WindowObject.SetActive(true);
            UIWindowComp.OnWindowOpen(hash, this);
            MMUIManager.Instance.TriggerUIWindowEvent("OpenPage", this);
        }

        /// <summary>
        /// Does nothing for a window that was never created. Only IsAutoDestroy windows are
        /// destroyed here, and this method never calls SetActive(false) itself. LoadedAsset is
        /// kept, so a destroyed window is re-instantiated without reloading the prefab.
        /// </summary>
        public void ClosePage(Hashtable hash)
        {
            if (WindowObject != null)
            {
                UIWindowComp.OnWindowClose(hash);
                if (IsAutoDestroy)
                {
                    UIWindowComp.RemoveEventListener();
                    UnityEngine.Object.Destroy(WindowObject);
                }
                MMUIManager.Instance.TriggerUIWindowEvent("ClosePage", this);
            }
        }

        /// <summary>
        /// Safe to call repeatedly: it only instantiates while there is no live object. The
        /// instance is renamed to ObjName, dropping Unity's "(Clone)" suffix, and left inactive
        /// until ShowPage.
        /// </summary>
        public void CreateWindowObject()
        {
            if (WindowObject == null)
            {
                if (LoadedAsset == null)
                {
                    LoadAssetPrefab();
                }

                WindowObject = (GameObject)UnityEngine.Object.Instantiate(LoadedAsset);
                WindowObject.name = ObjName;
                WindowObject.SetActive(false);
            }
        }

        /// <summary>
        /// Resources.Load returns null when nothing exists at the path, leaving LoadedAsset null.
        /// </summary>
        public void LoadAssetPrefab()
        {
            LoadedAsset = Resources.Load(ResPath + WindowKeyName);
        }

        public void SetPageState(bool isShow)
        {
            if (WindowObject != null)
            {
                WindowObject.SetActive(isShow);
            }
        }

#region private helper

        /// <summary>
        /// Transform.SetParent keeps the world position by default, which alters the local position
        /// and scale, so both are reset right after reparenting. They are reset only when the
        /// parent changes, so a window reopened under the same parent keeps any position it was
        /// moved to.
        /// </summary>
        private void SetParent(Transform parent)
        {
            if (WindowObject != null)
            {
                if (WindowObject.transform.parent != parent)
                {
                    WindowObject.transform.SetParent(parent);
                    WindowObject.transform.localPosition = InitPosition;
                    WindowObject.transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }
        }

#endregion
    }

    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
    public class MMUIManager : Singleton<MMUIManager>
    {
        public delegate void UIWindowEventHandler(string eventName, MMUIWindowInfo window);

        public event UIWindowEventHandler UIWindowEvent;
        /// <summary>
        /// Kept in step with PopupHashTable: each queued key has one entry of arguments. A key that
        /// is already queued is ignored, together with its new arguments.
        /// </summary>
        public Queue<String> PopupList = new Queue<string>();
        public Dictionary<String, Hashtable> PopupHashTable = new Dictionary<string, Hashtable>();
        public static int ModelPanelZ = -5;
        /// <summary>
        /// Starting value for GetPopUIMinZ, so that method never reports a z above -1000.
        /// </summary>
        public static int FrontOfModelPanelZ = -1000;
        public static int BackOfModelPanelZ = 0;
        /// <summary>
        /// Static cache for the UIRoot property.
        /// </summary>
        private static Transform uiRoot;
        private Dictionary<string, MMUIWindowInfo> _AllUIWindowInfo;
        /// <summary>
        /// Popups opened through OpenWindow, in opening order; CloseWindow removes them.
        /// </summary>
        public List<MMUIWindowInfo> ActivedPopupList = new List<MMUIWindowInfo>();

        /// <summary>
        /// The null check covers the case with no subscribers, where the event delegate is null.
        /// </summary>
        public void TriggerUIWindowEvent(string eventName, MMUIWindowInfo window)
        {
            if (UIWindowEvent != null)
            {
                UIWindowEvent(eventName, window);
            }
        }

        /// <summary>
        /// GameObject.Find only finds active objects. Unity's overloaded null test is true once the
        /// cached root is destroyed, so a new scene's root is found again. With no such object,
        /// .transform throws NullReferenceException.
        /// </summary>
        public static Transform UIRoot
        {
            get
            {
                if (uiRoot == null)
                {
                    uiRoot = GameObject.Find("UIRoot").transform;
                }

                return uiRoot;
            }
        }

        public Dictionary<string, MMUIWindowInfo> AllUIWindowInfo
        {
            get
            {
                return _AllUIWindowInfo;
            }
            private set { _AllUIWindowInfo = value; }
        }

        /// <summary>
        /// Scans every configured window rather than ActivedPopupList, and stops at the first
        /// active popup.
        /// </summary>
        public bool IsAnyPopupShow
        {
            get
            {
                bool isShow = false;
                foreach (MMUIWindowInfo windowinfo in AllUIWindowInfo.Values)
                {
                    if (windowinfo.WindowType == UIWindowType.PopUp && windowinfo.IsActived)
                    {
                        isShow = true;
                        break;
                    }
                }

                return isShow;
            }
        }

        public void EnqueueNewPopup(string keyName, Hashtable hash)
        {
            if (!PopupList.Contains(keyName))
            {
                PopupList.Enqueue(keyName);
                PopupHashTable.Add(keyName, hash);
            }
        }

        /// <summary>
        /// Example: with A then B queued, closing any window opens A, and closing A opens B. The
        /// arguments entry is removed only after OpenWindow returns.
        /// </summary>
        public void PopNextIfExisted()
        {
            if (PopupList.Count > 0)
            {
                string windowKeyName = PopupList.Dequeue();
                Hashtable hash = PopupHashTable[windowKeyName];
                OpenWindow(windowKeyName, hash);
                PopupHashTable.Remove(windowKeyName);
            }
        }

        /// <summary>
        /// Every active window must have a component with a Panel. The result starts at 0, so
        /// depths 3 and 7 give 7, and all-negative depths give 0.
        /// </summary>
        public int GetCurUIMaxDepth()
        {
            int depth = 0;
            foreach (MMUIWindowInfo windowInfo in AllUIWindowInfo.Values)
            {
                if (windowInfo.IsActived)
                {
                    int tempDepth = windowInfo.UIWindowComp.Panel.depth;
                    depth = tempDepth > depth ? tempDepth : depth;
                }
            }

            return depth;
        }

        /// <summary>
        /// The cast truncates toward zero. Example: popups at z -1200.7 and -900 give min(-1000,
        /// -1200, -900) = -1200.
        /// </summary>
        public int GetPopUIMinZ()
        {
            int minZ = FrontOfModelPanelZ;
            foreach (MMUIWindowInfo windowinfo in AllUIWindowInfo.Values)
            {
                if (windowinfo.IsActived && windowinfo.WindowType == UIWindowType.PopUp)
                {
                    Vector3 localPos = windowinfo.WindowObject.transform.localPosition;
                    int z = (int)localPos.z;
                    minZ = z < minZ ? z : minZ;
                }
            }

            return minZ;
        }

        /// <summary>
        /// The guide panel, when present, counts as well. Example: windows at sorting orders 4 and
        /// 10 with the guide at 20 give 20.
        /// </summary>
        public int GetMaxUISortOrder()
        {
            int sortOrder = 0;
            foreach (MMUIWindowInfo windowinfo in AllUIWindowInfo.Values)
            {
                if (windowinfo.IsActived)
                {
                    int tempSortOrder = windowinfo.UIWindowComp.Panel.sortingOrder;
                    sortOrder = tempSortOrder > sortOrder ? tempSortOrder : sortOrder;
                }
            }

            if (FensaVel.Guider.GuiderManager.Instance.GuiderPanel != null)
            {
                int tempSortOrder2 = FensaVel.Guider.GuiderManager.Instance.GuiderPanel.GetComponent<UIPanel>().sortingOrder;
                if (sortOrder < tempSortOrder2)
                {
                    sortOrder = tempSortOrder2;
                }
            }

            return sortOrder;
        }

        /// <summary>
        /// Applies only to windows whose component exists and is a UILuaBehavior.
        /// </summary>
        public void ClearAllLuaDelegate()
        {
            foreach (MMUIWindowInfo windowInfo in AllUIWindowInfo.Values)
            {
                if (windowInfo.UIWindowComp != null && windowInfo.UIWindowComp is UILuaBehavior)
                {
                    (windowInfo.UIWindowComp as UILuaBehavior).ClearLuaDelegate();
                }
            }
        }

        /// <summary>
        /// Rebuilds the dictionary from scratch. A repeated KeyName in the data makes Add throw
        /// ArgumentException.
        /// </summary>
        [SingletonData("Init")]
        public override void InitLocalData()
        {
            AllUIWindowInfo = new Dictionary<string, MMUIWindowInfo>();
            foreach (UIWindowData uiWindowData in LocalData.Instance.UIWindowDataList)
            {
                MMUIWindowInfo windowInfo = new MMUIWindowInfo(uiWindowData);
                AllUIWindowInfo.Add(uiWindowData.KeyName, windowInfo);
            }
        }

        /// <summary>
        /// An unknown key throws KeyNotFoundException. An already active non-popup is ignored, but
        /// an active popup is shown again, rerunning its open hook and event. Types other than Page
        /// are shown directly, while a Page first closes unrelated windows and then opens its
        /// ancestors.
        /// </summary>
        public void OpenWindow(string keyName, Hashtable hash)
        {
            MMUIWindowInfo uiWindowInfo = AllUIWindowInfo[keyName];
            if (uiWindowInfo.WindowObject != null && uiWindowInfo.WindowObject.activeSelf && uiWindowInfo.WindowType != UIWindowType.PopUp)
            {
                return;
            }

            if (uiWindowInfo.WindowType != UIWindowType.Page)
            {
                uiWindowInfo.ShowPage(hash);
                // The Contains check keeps a reopened popup listed once.
                if (uiWindowInfo.WindowType == UIWindowType.PopUp && !ActivedPopupList.Contains(uiWindowInfo))
                {
                    ActivedPopupList.Add(uiWindowInfo);
                }
            }
            else
            {
                CloseIrrelevantWindow(uiWindowInfo);
                RecursivelyOpenWindow(uiWindowInfo, hash);
            }
        }

        public void OpenWindow(string keyName)
        {
            OpenWindow(keyName, new Hashtable());
        }

        /// <summary>
        /// The queue is advanced after every close, not only popup closes. Because
        /// CloseIrrelevantWindow and CloseAllPopup both call this method, opening a page or
        /// clearing popups can also open queued popups.
        /// </summary>
        public void CloseWindow(string keyName, Hashtable hash)
        {
            MMUIWindowInfo uiWindowInfo = AllUIWindowInfo[keyName];
            uiWindowInfo.ClosePage(hash);
            if (uiWindowInfo.WindowType == UIWindowType.PopUp && ActivedPopupList.Contains(uiWindowInfo))
            {
                ActivedPopupList.Remove(uiWindowInfo);
            }

            MMUIManager.Instance.PopNextIfExisted();
        }

        public void CloseWindow(string keyName)
        {
            CloseWindow(keyName, new Hashtable());
        }

        public void CloseAllPopup()
        {
            foreach (MMUIWindowInfo windowInfo in AllUIWindowInfo.Values)
            {
                if (windowInfo.WindowType == UIWindowType.PopUp && windowInfo.IsActived)
                {
                    CloseWindow(windowInfo.WindowKeyName);
                }
            }
        }

        public BaseSecondPage GetBaseSecondPage(GameObject page)
        {
            return page.GetComponent<BaseSecondPage>();
        }

        /// <summary>
        /// Throws for an unknown key rather than returning false.
        /// </summary>
        public bool IsWindowOpen(string keyName)
        {
            MMUIWindowInfo uiWindowInfo = AllUIWindowInfo[keyName];
            return uiWindowInfo.IsActived;
        }

        public MMUIWindowInfo GetWindow(string keyName)
        {
            MMUIWindowInfo uiWindowInfo = AllUIWindowInfo[keyName];
            return uiWindowInfo;
        }

        /// <summary>
        /// Only windows whose object currently exists are reset.
        /// </summary>
        public void ResetUIWindow()
        {
            foreach (MMUIWindowInfo uiWindowInfo in AllUIWindowInfo.Values)
            {
                if (uiWindowInfo.UIWindowComp != null)
                {
                    uiWindowInfo.UIWindowComp.Reset();
                }
            }
        }

        #region private helper

        /// <summary>
        /// Example: a root path of "Main/Shop/ShopDetail" keeps Main, Shop and ShopDetail. Any
        /// other active window that is not Fixed is closed through CloseWindow, popups included.
        /// </summary>
        public void CloseIrrelevantWindow(MMUIWindowInfo uiWindowInfo)
        {
            List<String> rootKeyName = uiWindowInfo.RootPathString.Split('/').ToList<String>();
            foreach (MMUIWindowInfo tempUIWindowInfo in AllUIWindowInfo.Values)
            {
                if (tempUIWindowInfo.WindowType != UIWindowType.Fixed && tempUIWindowInfo.IsActived && !rootKeyName.Contains(tempUIWindowInfo.WindowKeyName))
                {
                    CloseWindow(tempUIWindowInfo.WindowKeyName);
                }
            }
        }

        /// <summary>
        /// An active window returns at once. With no parent, or an active parent, the window is
        /// shown immediately.
        /// </summary>
        private void RecursivelyOpenWindow(MMUIWindowInfo uiWindowInfo, Hashtable hash)
        {
            if (uiWindowInfo.IsActived)
            {
                return;
            }

            if (uiWindowInfo.ParentUIWindow == null || uiWindowInfo.ParentUIWindow.IsActived)
            {
                uiWindowInfo.ShowPage(hash);
            }
            else
            {
                // The window object is created hidden first so UIWindowComp is set before the
                // parent opens.
                uiWindowInfo.CreateWindowObject();
                // The parent's arguments are derived from this window's own arguments by its
                // component. OpenWindow dispatches on the parent's type, so a Page ancestor
                // repeats this climb. Example: with A, B and C all closed, opening C shows A, then
                // B, then C.
                OpenWindow(uiWindowInfo.WindowParentKeyName, uiWindowInfo.UIWindowComp.BuildHashTableForParent(hash));
                uiWindowInfo.ShowPage(hash);
            }
        }

        #endregion
    }
}
