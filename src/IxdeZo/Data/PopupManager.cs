/*
 * Runs global UI reactions: popups for new equipment, new fashion and power changes, closing
 * popups by clicking their mask, the back key, and a lost-network notice. Init must be called to
 * subscribe EventHandler to the "Data" message type. EventHandler then branches on the message key
 * and reads the payload from the hash's "newValue" entry. Update polls input and network state
 * every frame. The private attribute helpers compare two attribute dictionaries and return changes
 * of at least 1.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using FensaVel.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using XLua;

namespace IxdeZo.Data
{
    [Hotfix(HotfixFlag.Stateless), LuaCallCSharp(GenFlag.No)]
    public class PopupManager : MonoSingleton<PopupManager>
    {
        public bool IsListening { get; set; }

        UnityEngine.Camera uiCamera;
        /// <summary>
        /// A fixed sequence of twelve attributes, set once in the constructor.
        /// </summary>
        SLAttri[] SLAttriOrder;

        public PopupManager()
        {
            SLAttriOrder = new SLAttri[]
            {
                SLAttri.HP,
                SLAttri.Hit,
                SLAttri.Dodge,
                SLAttri.AttackSpeed,
                SLAttri.Critical,
                SLAttri.Tenacity,
                SLAttri.PhyAttack,
                SLAttri.Armour,
                SLAttri.Arp,
                SLAttri.MagAttack,
                SLAttri.MagicRes,
                SLAttri.Mgp,
            };
        }

        /// <summary>
        /// Found by the object name "UICamera" on first use and cached. The lookup runs again
        /// whenever the cached camera compares equal to null, as it does after the camera is
        /// destroyed.
        /// </summary>
        UnityEngine.Camera UICamera
        {
            get
            {
                if (uiCamera == null)
                {
                    uiCamera = GameObject.Find("UICamera").GetComponent<UnityEngine.Camera>();
                }
                return uiCamera;
            }
        }

        public void Register(string type)
        {
            // EventHandler receives every message of this type and filters by key itself.
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {

        }

        public void EventHandler(string key, Hashtable hash)
        {
            // New equipment only prompts while the melt or store window is open, and never while
            // the offline bonus popup is showing. Confirming opens ChangeEquipPopup for the item's
            // slot.
            if (key == "GetEquip")
            {
                EquipInfo equip = hash["newValue"] as EquipInfo;
                if (!equip.IsNew) { return; }

                if (Singleton<MMUIManager>.Instance.IsWindowOpen("OfflineBonusPopup")) { return; }

                var stageState = Singleton<StageStateManager>.Instance.CurStageState;
                if (Singleton<MMUIManager>.Instance.IsWindowOpen("MeltWindow") || Singleton<MMUIManager>.Instance.IsWindowOpen("StoreWindow"))
                {
                    System.Action yesAction = () =>
                    {
                        Singleton<MMUIManager>.Instance.OpenWindow("ChangeEquipPopup", MMUIHelper.Hash(
                            new object[] { "EquipPosition", equip.EquipPosition.ToString() }));
                    };

                    Singleton<MMUIManager>.Instance.OpenWindow("NormalMessagePopup", MMUIHelper.Hash(
                        new object[] { "content", Localization.Get("getBetterEquip"), "action_yes", yesAction }));
                }
            }

            // Fashion follows the same pattern, but it also stays silent during the two boss
            // challenge states and only prompts from the store window.
            if (key == "GetFashion")
            {
                FashionInfo fashion = hash["newValue"] as FashionInfo;
                if (!fashion.IsNew) { return; }

                if (Singleton<MMUIManager>.Instance.IsWindowOpen("OfflineBonusPopup")) { return; }
                var stageState = Singleton<StageStateManager>.Instance.CurStageState;
                if (stageState == StageState.ChallengeBoss || stageState == StageState.ChallengeDungeonBoss)
                {
                    return;
                }

                if (Singleton<MMUIManager>.Instance.IsWindowOpen("StoreWindow"))
                {
                    System.Action yesAction = () =>
                    {
                        Singleton<MMUIManager>.Instance.OpenWindow("ChangeFashionPopup", MMUIHelper.Hash(
                            new object[] { "FashionPosition", fashion.FaPosition}));
                    };
                    Singleton<MMUIManager>.Instance.OpenWindow("NormalMessagePopup", MMUIHelper.Hash(
                        new object[] { "content", "获得了崭新的时装，赶紧去穿上吧！", "action_yes", yesAction }));
                }
            }

            if (key == "TotalPowerChange")
            {
                List<string> messages = hash["newValue"] as List<string>;
                // Needs a non-empty message list and no loading popup; otherwise the change is
                // dropped, not queued.
                if (messages != null && messages.Count > 0 && !Singleton<MMUIManager>.Instance.IsWindowOpen("LoadingPopup"))
                {
                    Singleton<MMUIManager>.Instance.OpenWindow("ShortPopUpWindow", MMUIHelper.Hash(
                                new object[] { "MessageList", messages, "PowerChange", true }));
                }                
            }
        }

        public void Init()
        {
            Register("Data");
        }

        void OnDestroy()
        {

        }

        void Update()
        {
            // A left click on a collider named "mask" closes its parent window only when that
            // window is a popup, allows closing by a tap outside, and is ready for the guider.
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = this.UICamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.collider.gameObject.name == "mask")
                    {
                        MMUIBaseWindow window = hit.collider.gameObject.GetComponentInParent<MMUIBaseWindow>();
                        if (window != null && window.WindowInfo.WindowType == UIWindowType.PopUp
                            && window.WindowInfo.EnableSpaceClose && window.IsReadyForGuider)
                        {
                            Singleton<MMUIManager>.Instance.CloseWindow(window.WindowInfo.WindowKeyName);
                        }
                    }
                }
            }

            // Pressing C frees unreferenced assets at any point in play.
            if (Input.GetKeyDown(KeyCode.C))
            {
                Resources.UnloadUnusedAssets();
            }

            // The back key hands exit to the QuickSDK channel when that channel has its own exit
            // dialog, or to the LinYou or Sanxiang SDK. Otherwise the game shows its own confirm
            // popup.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                //如果是QuickSdk 且其他渠道能调用退出窗口, 调用渠道的退出
                if (MMSDKBrige.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.QuickSDK && quicksdk.QuickSDK.getInstance().isChannelHasExitDialog())
                {
                    quicksdk.QuickSDK.getInstance().exit();
                }
                else if (MMSDKBrige.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.LinYou)
                {
                    LinYouSDKBrige.ExitGame();
                }
                else if (MMSDKBrige.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.Sanxiang)
                {
                    SanxiangSDK.ExitApp();
                }
                else
                {
                    // On confirm, a login-off record is logged only if the game has started; then
                    // play is ended and the application quits.
                    var yesAction = new System.Action(() =>
                    {
                        if (GameManager.IsGameStart)
                        {
                            IxviVexDataLog.LogLoginOff(2, 0);
                        }
                        IxviVexBrige.OnEndPlay();
                        Application.Quit();
                    });
                    Singleton<MMUIManager>.Instance.OpenWindow("NormalMessagePopup", MMUIHelper.Hash(
                        new object[] { "content", Localization.Get("sureQuitGame"), "action_yes", yesAction }));
                }
            }

            // BlockGame is set after the notice is shown, so it appears once rather than every
            // frame while the network stays down.
            if (Application.internetReachability == NetworkReachability.NotReachable && !GameManager.BlockGame)
            {
                var yesAction = new System.Action(() =>
                {
                    Application.Quit();
                });

                MessageHelper.ShowNormalText("未检测到网络，请退出游戏重新登录", "网络异常", yesAction);
                GameManager.BlockGame = true;
            }
        }

        private Dictionary<SLAttri, float> GetLoweredAttriList(Dictionary<SLAttri, float> last,Dictionary<SLAttri, float> cur)
        {
            // Attributes missing from cur are reported with their last value, which is positive.
            // Drops of at least 1 are reported as negative differences: HP going from 100 to 95.5
            // gives -4.5, while 100 to 99.5 is ignored.
            Dictionary<SLAttri, float> reducedValue = new Dictionary<SLAttri, float>();
            foreach(var pair in last)
            {
                var attr = pair.Key;
                var value = pair.Value;
                if (!cur.ContainsKey(attr))
                {
                    reducedValue.Add(attr, value);
                }
                if (cur.ContainsKey(attr) && cur[attr] < value && value-cur[attr] >= 1)
                {
                    reducedValue.Add(attr, cur[attr] - value);
                }
            }
            return reducedValue;
        }

        private Dictionary<SLAttri, float> GetRisedAttriList(Dictionary<SLAttri, float> last, Dictionary<SLAttri, float> cur)
        {
            // Mirrors GetLoweredAttriList from the cur side: new attributes carry their current
            // value, and rises of at least 1 carry the positive difference.
            Dictionary<SLAttri, float> reducedValue = new Dictionary<SLAttri, float>();
            foreach (var pair in cur)
            {
                var attr = pair.Key;
                var value = pair.Value;
                if (!last.ContainsKey(attr))
                {
                    reducedValue.Add(attr, value);
                }
                if (last.ContainsKey(attr) && value > last[attr] && value - last[attr] >= 1)
                {
                    reducedValue.Add(attr, value - last[attr]);
                }
            }
            return reducedValue;
        }

        private Dictionary<SLAttri, float> GetChangedAttriList(Dictionary<SLAttri, float> last, Dictionary<SLAttri, float> cur)
        {
            // The two results never share a key. A key cannot be both lower and higher, and a key
            // missing from cur never reaches the raised list, so the merging Add does not throw.
            Dictionary<SLAttri, float> reducedValue = GetLoweredAttriList(last, cur);
            Dictionary<SLAttri, float> raisedValue = GetRisedAttriList(last, cur);
            foreach (var pair in raisedValue)
            {
                reducedValue.Add(pair.Key, pair.Value);
            }
            return reducedValue;
        }
    }
}
