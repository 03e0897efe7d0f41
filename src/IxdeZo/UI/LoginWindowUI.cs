/*
 * Drives the login screen: LoadContent finds child widgets by name, OnInitialize binds button
 * handlers and subscribes DataEventHandler to the "Data" channel of MessageManager, and
 * OnWindowOpen resets the view and may start an SDK login. A login goes through MMSDKBrige when an
 * iOS or Android SDK type is set; otherwise it goes straight to AccountManager with the device
 * identifier. SDK results come back later as "SdkStateChange" messages. A successful result either
 * posts a binding request or refreshes the district list, reconnects to the current server and
 * fetches bulletins. The static IsBinding flag decides which of those two paths is taken.
 */
using System;
using System.Collections;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using LitJson;
using BestHTTP;
using XLua;
using FensaVel;

namespace IxdeZo.UI
{
    [Hotfix(HotfixFlag.Stateless)]
    [LuaCallCSharp(GenFlag.No)]
    public class LoginWindowUI : MMUIBaseWindow
    {

        /// <summary>
        /// Read in DataEventHandler to send a successful SDK login to Binding instead of the
        /// district refresh; the SDK login button handlers reset it to false.
        /// </summary>
        public static bool IsBinding = false;
        private GameObject LoginPanel;
        private GameObject SDKPanel;

        private GameObject btn_weChat;
        private GameObject btn_qq;
        private GameObject btn_visitor;

        private GameObject btn_quickLogin;
        private GameObject btn_wechatLogout;

        private GameObject progressBar;
        private UITexture curProgress;

        private UIInput inputId;

        private GameObject districtPage;

        private UISprite curStateIcon;
        private UILabel curStateLabel;
        private UILabel curDistrictDes;

        private GameObject btn_changeDistrict;

        private UILabel label_versionName;

        private GameObject bindingPage;
        private GameObject allAnnouncePage;
        /// <summary>
        /// When set, the next OnWindowOpen starts one SDK login and clears the flag.
        /// </summary>
        public static bool ShowSDKLogin;

        public LoginWindowUI()
        {
        }
        /// <summary>
        /// Called from OnInitialize and paired with the RemoveListener in OnDestroy, so the handler
        /// stops receiving messages once the window is destroyed.
        /// </summary>
        public void RegisterEvent()
        {
            MessageManager.Instance.AddListener(DataEventHandler, "Data");
        }

        public override void OnDestroy()
        {
            MessageManager.Instance.RemoveListener(DataEventHandler, "Data");
            base.OnDestroy();
        }
        /// <summary>
        /// Handles "Data" messages by key through two independent checks; a key matching neither
        /// does nothing.
        /// </summary>
        public void DataEventHandler(string key, Hashtable hash)
        {
            if (key == "ChangeDistrict")
            {
                // A district change is applied only while the window is active: the old server
                // connection is closed, the labels are refreshed, a connection to the new current
                // server is opened, and then the picker is hidden.
                if (this.gameObject.activeSelf)
                {

                    ServerManager.Instance.Close();
                    Refresh();
                    ServerManager.Instance.ConnectCurServer();
                    this.districtPage.SetActive(false);
                }
            }
            if (key == "SdkStateChange")
            {
                // hash must hold a bool under "isSuccess"; a missing entry or a value of another
                // type makes the unboxing cast throw.
                var isSuccess = (bool)hash["isSuccess"];
                if (isSuccess)
                {
                    //获取服务器配置文件
                    if (IsBinding)
                    {
                        Binding();
                    }
                    else
                    {
                        // The callback does its work only when state is true; on failure the
                        // message is ignored and the district button stays hidden.
                        DistrictManager.RefreshDistrictList(delegate (bool state, string message)
                        {
                            if (state)
                            {
                                // The district button starts hidden (see OnInitialize) and is
                                // shown here once a district list has loaded.
                                btn_changeDistrict.SetActive(true);
                                bindingPage.SetActive(false);
                                RefreshLoginUI();
                                Refresh();
                                ServerManager.Instance.ConnectCurServer();
                                GetAllAnnounceData();
                            }
                        });
                    }
                }
                else
                {
                    // On SDK failure only the panels and district labels are reset, so the player
                    // can try again.
                    RefreshLoginUI();
                    Refresh();
                }
            }
        }

        public override void LoadContent()
        {
            base.LoadContent();

            // Each lookup dereferences its result at once, so a renamed or missing child in the
            // prefab throws here. The three SDK buttons are searched under SDKPanel only;
            // everything else is searched from the window root.
            LoginPanel = MMUIHelper.FindDeepChild(this.gameObject, "LoginPanel").gameObject;
            SDKPanel = MMUIHelper.FindDeepChild(this.gameObject, "SDKPanel").gameObject;
            btn_weChat = MMUIHelper.FindDeepChild(SDKPanel, "btn_weChat").gameObject;
            btn_qq = MMUIHelper.FindDeepChild(SDKPanel, "btn_qq").gameObject;
            btn_visitor = MMUIHelper.FindDeepChild(SDKPanel, "btn_visitor").gameObject;

            btn_quickLogin = MMUIHelper.FindDeepChild(this.gameObject, "btn_quickLogin").gameObject;
            btn_wechatLogout = MMUIHelper.FindDeepChild(this.gameObject, "wechatLogout").gameObject;

            progressBar = MMUIHelper.FindDeepChild(this.gameObject, "progress").gameObject;
            curProgress = MMUIHelper.FindDeepChild<UITexture>(progressBar, "curProgress");


            inputId = MMUIHelper.FindDeepChild<UIInput>(this.gameObject, "inputID");

            districtPage = MMUIHelper.FindDeepChild(this.gameObject, "selectDistrictBg").gameObject;

            btn_changeDistrict = MMUIHelper.FindDeepChild(this.gameObject, "btn_district").gameObject;
            // The state icon, its Label and the district name label are searched under the
            // district button, so btn_changeDistrict must be found first.
            curStateIcon = MMUIHelper.FindDeepChild<UISprite>(this.btn_changeDistrict, "state");
            curStateLabel = MMUIHelper.FindDeepChild<UILabel>(curStateIcon.gameObject, "Label");
            curDistrictDes = MMUIHelper.FindDeepChild<UILabel>(this.btn_changeDistrict, "label_disName");

            label_versionName = MMUIHelper.FindDeepChild<UILabel>(this.gameObject, "label_versionName");
            bindingPage = MMUIHelper.FindDeepChild(this.gameObject, "bindingPage").gameObject;
            allAnnouncePage = MMUIHelper.FindDeepChild(this.gameObject, "annoucementPage").gameObject;
        }

        /// <summary>
        /// Must run after LoadContent, because every handler binding below uses the widgets found
        /// there.
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            RegisterEvent();

            UIEventListener.Get(btn_quickLogin).onClick = QuickLogin;
            UIEventListener.Get(btn_weChat).onClick = WechatLogin;
            UIEventListener.Get(btn_qq).onClick = QQLogin;
            UIEventListener.Get(btn_visitor).onClick = VisitorLogin;
            UIEventListener.Get(btn_wechatLogout).onClick = WechatLogout;

            // Opening the district picker also refreshes its DistrictPageUI; the "ChangeDistrict"
            // message closes it again.
            UIEventListener.Get(this.btn_changeDistrict).onClick = delegate (GameObject a)
            {
                districtPage.SetActive(true);
                districtPage.GetComponent<DistrictPageUI>().Refresh();
            };
            this.btn_changeDistrict.SetActive(false);

        }

        /// <summary>
        /// Each open hides the shared waiting indicator, shows the version name, and resets the
        /// district labels and login panels before calling IxviVexBrige.OnEnterLogin.
        /// </summary>
        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            CommonWaiting.Instance.SetActive(false);
            label_versionName.text = UniData.Instance.VersionName;
            Refresh();
            RefreshLoginUI();
            IxviVexBrige.OnEnterLogin();
            if (ShowSDKLogin)
            {
                MonoSingleton<MMSDKBrige>.Instance.SDKLogin();
                ShowSDKLogin = false;
            }
        }

        /// <summary>
        /// Shows exactly one of SDKPanel and LoginPanel, based on NeedWechatLoginButton.
        /// btn_wechatLogout is hidden first and shown again only when LoginPanel is visible and the
        /// iOS SDK type is WeChatAndQQ.
        /// </summary>
        public void RefreshLoginUI()
        {
            btn_wechatLogout.SetActive(false);
            bool needwechat = MMSDKBrige.Instance.NeedWechatLoginButton();
            if (needwechat)
            {
                SDKPanel.SetActive(true);
                LoginPanel.SetActive(false);
            }
            else
            {
                SDKPanel.SetActive(false);
                LoginPanel.SetActive(true);

                if (MMSDKBrige.Instance.IOSSdkType == MMSDKBrige.IOSSDKType.WeChatAndQQ)
                {
                    btn_wechatLogout.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Restores the quick-login button and hides the progress bar, undoing what QuickLogin
        /// leaves. District labels change only when a current district exists; otherwise they keep
        /// their previous text.
        /// </summary>
        private void Refresh()
        {
            this.btn_quickLogin.SetActive(true);

            this.progressBar.SetActive(false);

            if (DistrictManager.CurDistrict != null)
            {
                this.curStateIcon.spriteName = CommonUIUtil.GetDistrictStateSN(DistrictManager.CurDistrict.DisState);
                this.curStateLabel.text = CommonUIUtil.GetDistrictStateDes(DistrictManager.CurDistrict.DisState);
                // Example: DisId 3 and DisName "A" give "3区  A".
                this.curDistrictDes.text = DistrictManager.CurDistrict.DisId + "区  " + DistrictManager.CurDistrict.DisName;
            }
        }

        /// <summary>
        /// CheckGuestLoginTime is evaluated first, so its first-run key is written on every call.
        /// Only when it returns true and the SDK login type is Guest does a NormalMessagePopup ask
        /// about binding: yes shows bindingPage, no continues with QuickLogin. The very first call
        /// on a device never prompts.
        /// </summary>
        private void CheckBinding(GameObject button)
        {
            if (CheckGuestLoginTime() && (int)MMSDKBrige.LoginType == (int)MMSDKBrige.SDKLoginType.Guest)
            {
                var content = "您的账号还是游客账号，是否要绑定账号？";
                System.Action actionYes = delegate()
                {
                    this.bindingPage.SetActive(true);
                };
                System.Action actionNo = delegate ()
                {
                    this.QuickLogin(button);
                };
                MMUIManager.Instance.OpenWindow("NormalMessagePopup", MMUIHelper.Hash("content", content, "action_yes", actionYes, "action_no", actionNo));
            }
            else
            {
                this.QuickLogin(button);
            }
        }
        /// <summary>
        /// Picks the login identity: the device unique identifier when neither an iOS nor an
        /// Android SDK type is set, otherwise the SDK user name. If an SDK is set but no user name
        /// is known yet, it starts an SDK login and returns early, leaving the button and progress
        /// bar unchanged; the result arrives later through "SdkStateChange".
        /// </summary>
        private void QuickLogin(GameObject button)
        {
            //如果SDK没有登录请先登录SDK

            if (MonoSingleton<MMSDKBrige>.Instance.IOSSdkType == MMSDKBrige.IOSSDKType.None && MonoSingleton<MMSDKBrige>.Instance.AndroidSdkType == MMSDKBrige.AndroidSDKType.None)
            {
                AccountManager.Instance.Login(SystemInfo.deviceUniqueIdentifier);

            }
            else
            {
                if (string.IsNullOrEmpty(MMSDKBrige.SDKUserName))
                {
                    MonoSingleton<MMSDKBrige>.Instance.SDKLogin();
                    return;
                }
                else
                {
                    AccountManager.Instance.Login(MMSDKBrige.SDKUserName);
                }
            }

            // After a login call, the button is replaced by the progress bar at a fixed 75% fill;
            // Refresh restores the button.
            btn_quickLogin.SetActive(false);
            progressBar.SetActive(true);

            curProgress.fillAmount = 0.75f;
        }
        /// <summary>
        /// Clearing IsBinding makes a successful result take the normal district path rather than
        /// Binding; the QQ and visitor handlers do the same.
        /// </summary>
        private void WechatLogin(GameObject btn)
        {
            IsBinding = false;
            MonoSingleton<MMSDKBrige>.Instance.WeChatLogin();
        }
        private void QQLogin(GameObject btn)
        {

            IsBinding = false;
            MonoSingleton<MMSDKBrige>.Instance.QQLogin();
        }
        private void VisitorLogin(GameObject btn)
        {
            IsBinding = false;
            MonoSingleton<MMSDKBrige>.Instance.VisitorLogin();
        }

        private void WechatLogout(GameObject btn)
        {
            MonoSingleton<MMSDKBrige>.Instance.WechatLogout();
        }

        /// <summary>
        /// Returns false the first time on a device and writes "guestLogined" to PlayerPrefs,
        /// saving at once. Every later call, including after a restart, finds the key and returns
        /// true. Only the key's presence matters; the stored value is never read.
        /// </summary>
        private bool CheckGuestLoginTime()
        {
            if (PlayerPrefs.HasKey("guestLogined"))
            {
                return true;
            }
            else
            {
                PlayerPrefs.SetString("guestLogined", "true");
                PlayerPrefs.Save();
            }
            return false;
        }

        /// <summary>
        /// Posts the device identifier as oldUserName, together with the SDK user name and login
        /// type, to user/binding on the main server. Both the connect and total timeouts are 8
        /// seconds, and BindingCallBack handles the reply.
        /// </summary>
        private void Binding()
        {
            var request = new HTTPRequest(new Uri(ServerManager.MainServerUri + "user/binding"));
            request.MethodType = HTTPMethods.Post;
            request.Timeout = new System.TimeSpan(0, 0, 8);
            request.ConnectTimeout = new System.TimeSpan(0, 0, 8);

            request.AddField("oldUserName", SystemInfo.deviceUniqueIdentifier);
            request.AddField("userName", MMSDKBrige.SDKUserName);
            request.AddField("loginType", MMSDKBrige.LoginType.ToString());
            request.Send();

            request.Callback = BindingCallBack;
        }

        private void BindingCallBack(HTTPRequest originalRequest, HTTPResponse response)
        {
            // A missing response, a failed request or any status other than 200 shows a short
            // failure message and stops.
            if (response == null || !response.IsSuccess || response.StatusCode != 200)
            {

                Debug.Log("binding fail");
                MessageHelper.ShowShortMessage("绑定失败");
                return;
            }

            // The body must be JSON with a bool isSuccess; when it is false, the server's message
            // field is shown unchanged.
            JsonData data = JsonMapper.ToObject(response.DataAsText);
            var isSuccess = (bool)data["isSuccess"];
            if (!isSuccess)
            {
                MessageHelper.ShowShortMessage(data["message"].ToString());
                return;
            }
            else
            {
                // On success the binding page closes, the view resets, and QuickLogin runs with a
                // null button, which it never reads, to log in with the SDK user name.
                bindingPage.SetActive(false);
                RefreshLoginUI();
                Refresh();
                QuickLogin(null);
            }
        }


        /// <summary>
        /// Shows the waiting indicator, which the callback hides on every outcome, then sends a GET
        /// for the server bulletin with 8-second timeouts.
        /// </summary>
        private void GetAllAnnounceData()
        {
            CommonWaiting.Instance.SetActive(true);
            var request = new HTTPRequest(new Uri(ServerManager.MainServerUri + "bulletin/get-server-bulletin"));
            request.MethodType = HTTPMethods.Get;
            request.Timeout = new System.TimeSpan(0, 0, 8);
            request.ConnectTimeout = new System.TimeSpan(0, 0, 8);

            request.Send();

            request.Callback = GetAllAnnounceDataCallBack;
        }

        private void GetAllAnnounceDataCallBack(HTTPRequest originalRequest, HTTPResponse response)
        {
            CommonWaiting.Instance.SetActive(false);
            // Failures are silent: the announcement page simply does not open.
            if (response == null || !response.IsSuccess || response.StatusCode != 200)
            {
                return;
            }
            // text1 is passed as the general announcement and text2 as the special one, after the
            // page has been activated.
            JsonData data = JsonMapper.ToObject(response.DataAsText);
            var allAnnounce = data["text1"].ToString();
            var specialAnnounce = data["text2"].ToString();

            allAnnouncePage.SetActive(true);
            allAnnouncePage.GetComponent<AllAnnouncePage>().SetContent(allAnnounce, specialAnnounce);
        }
    }
}
