/*
 * Base behaviour for UI windows. On each open it initializes once, can restack its panel depth and
 * sorting order above the windows MMUIManager reports, and places the panel in front of or behind
 * the model layer by its z position. It then plays its opening tweens through
 * TweenGroupController. Subclasses fill in the empty virtual hooks, which OnInitialize calls in a
 * fixed order, and the UIAdjustController required on the same object lays out the content once
 * during initialization.
 */
using System.Collections;
using System.Diagnostics;
using UnityEngine;
using FensaVel.Guider;
using Debug = UnityEngine.Debug;

namespace FensaVel.UI
{
    [RequireComponent(typeof(TweenGroupController))]
    [RequireComponent(typeof(UIAdjustController))]
    [ExecuteInEditMode]
    public class MMUIBaseWindow : MonoBehaviour, IGuiderLogic
    {
        public bool IsInitialized { get; protected set; }
        /// <summary>
        /// True only after the tweens started by OnWindowOpen have all finished, or at once when
        /// the group holds no tweens.
        /// </summary>
        public bool IsReadyForGuider { get { return GetComponent<TweenGroupController>().isFinished; } }
        public UIPanel Panel;
        public bool IsFrontOfModel;
        public MMUIWindowInfo WindowInfo { get; protected set; }
        public bool AutoSetDepth;

        public virtual void Awake()
        {
            Panel = GetComponent<UIPanel>();
        }

        public virtual void Start()
        {
        }

        public virtual void Update()
        {

        }

        public virtual void OnDestroy()
        {

        }

        public virtual void Reset()
        {
            if (WindowInfo != null) 
                WindowInfo.SetPageState(false);
        }


        /// <summary>
        /// WindowInfo is taken only on the first open; later opens keep that first value even when
        /// a different windowInfoData is passed in.
        /// </summary>
        public virtual void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            if ( !IsInitialized )
            {
                WindowInfo = windowInfoData;
                OnInitialize();
            }

            // Example: a saved depth of 5 and a current maximum of 100 give depth 115, so
            // deltaDepth is 110 and a child panel at 7 moves to 117, keeping its offset from the
            // window. The asset named ShortPopUpWindow is lifted 50 more before the delta is
            // taken, so its children move with it.
            if (AutoSetDepth)
            {
                int savedDepth = Panel.depth;
                Panel.depth = 0;

                Panel.depth = Singleton<MMUIManager>.Instance.GetCurUIMaxDepth() + 15;

                var nextOrder = Singleton<MMUIManager>.Instance.GetMaxUISortOrder() + 15;
                Panel.sortingOrder = nextOrder;

                if (windowInfoData.AssetName == "ShortPopUpWindow")
                {
                    Panel.depth += 50;
                }

                var deltaDepth = Panel.depth - savedDepth;
                UpdateChildPanels(deltaDepth);

                // Every child panel gets the same sorting order rather than an offset, and Spine
                // renderers are then asked to refresh their order.
                UpdateChildSortOrder(Panel.sortingOrder);
            }


            if (IsFrontOfModel)
            {
                Panel.transform.localPosition = Vector3.zero;
                /// 这里需要额外的偏移，否则Z = 0的时候会和NGUI Particle Sytem里面的粒子互相遮挡
                Panel.transform.localPosition = new Vector3(0, 0, Singleton<MMUIManager>.Instance.GetPopUIMinZ() - 10);
            }
            else
            {
                Panel.transform.localPosition = new Vector3(0,0,MMUIManager.BackOfModelPanelZ);
            }
            
            // Tweens restart from their beginning on every open.
            GetComponent<TweenGroupController>().PlayForward();
        }

        /// <summary>
        /// Content is loaded before listeners are attached, and layout is adjusted after both. A
        /// missing Panel logs and returns without setting IsInitialized, so the next open tries
        /// again.
        /// </summary>
        public virtual void OnInitialize()
        {
            if (Panel == null)
            {
                Debug.LogError("必须指定UI页面对应的panel");
                return;
            }
            LoadContent();
            InitEventListener();
            GetComponent<UIAdjustController>().Adjust();
            IsInitialized = true;
        }

        public virtual void LoadContent()
        {
            
        }

        public virtual void InitEventListener()
        {
            
        }

        public virtual void RemoveEventListener()
        {
            
        }

        /// <summary>
        /// The default gives the parent an empty table; overrides decide what the parent window
        /// receives.
        /// </summary>
        public virtual Hashtable BuildHashTableForParent(Hashtable hashForThisWindow)
        {
            return new Hashtable();
        }

        /// <summary>
        /// The window is hidden even when it was never initialized; the check only logs.
        /// </summary>
        public virtual void OnWindowClose(Hashtable hash) 
        {
            if ( !IsInitialized )
            {
                Debug.Log("无法关闭未初始化的窗口!");  /// The window is not initialized.
            }

            gameObject.SetActive(false);
        }

        public virtual void UpdateChildPanels(int dDepth)
        {
            UIPanel[] panels = Finder.GetCompsInChildren<UIPanel>(this.gameObject);
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].depth += dDepth;
            }
        }

        public virtual void UpdateChildSortOrder(int sortOrder)
        {
            UIPanel[] panels = Finder.GetCompsInChildren<UIPanel>(this.gameObject);
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].sortingOrder = sortOrder;
            }

            SpineRenderModifier[] spines = Finder.GetCompsInChildren<SpineRenderModifier>(this.gameObject);
            for (int i = 0; i < spines.Length; i++)
            {
                spines[i].UpdateOrder();
            }
        }

        /// <summary>
        /// Highest depth among this window's panel and the child panels, starting from this panel's
        /// own depth.
        /// </summary>
        public int GetMaxPanelDepth()
        {
            int rst = Panel.depth;
            UIPanel[] panels = Finder.GetCompsInChildren<UIPanel>(this.gameObject);

            for (int i = 0; i < panels.Length; i++)
            {
                if (panels[i].depth > rst)
                    rst = panels[i].depth;
            }

            return rst;
        }

        /// <summary>
        /// Highest sorting order among this window's panel and the child panels, starting from this
        /// panel's own order.
        /// </summary>
        public int GetMaxSortOrder()
        {
            int rst = Panel.sortingOrder;
            UIPanel[] panels = Finder.GetCompsInChildren<UIPanel>(this.gameObject);

            for (int i = 0; i < panels.Length; i++)
            {
                if (panels[i].sortingOrder > rst)
                    rst = panels[i].sortingOrder;
            }

            return rst;
        }
    }
}
