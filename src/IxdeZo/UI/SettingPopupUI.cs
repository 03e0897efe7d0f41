/*
 * Main-menu popup with a main page and a volume page, switched by OpenVolumePage according to the
 * clicked button's name. Its buttons open other windows (mail, fight settings, blacklist,
 * announcements), confirm and perform logout, or post the current hero's locally saved data to the
 * server. A new-mail badge follows NewLogicManager: the handler is subscribed in OnInitialize and
 * removed in OnDestroy, and OnWindowOpen refreshes the badge along with the hero icon, ID and
 * logout button. The xLua attributes let Lua call into and hotfix this class.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using UI.UIScripts;
using XLua;
using BestHTTP;
using FensaVel.Helper;

namespace IxdeZo.UI
{
    [LuaCallCSharp]
    [Hotfix]
    public class SettingPopupUI : MMUIBaseWindow
    {
        UILabel label_title;
        GameObject btn_close;
        GameObject MainPage;
        GameObject VolumePage;
        UISprite heroIcon;
        UILabel  UserId;
        GameObject btn_setting;
        GameObject btn_quit;
        GameObject btn_mail;
        GameObject btn_fightSetting;
        GameObject btn_localLog;
        GameObject btn_announce;
        GameObject btn_blackList;

        GameObject mail_new; 
        UILabel mail_num;

        UILabel label_mengMi;
        
        public override void LoadContent()
        {
            label_title = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_title");
            btn_close = MMUIHelper.FindDeepChild<Transform>(gameObject, "btn_close").gameObject;
            MainPage = MMUIHelper.FindDeepChild<Transform>(gameObject, "MainPage").gameObject;
            VolumePage = MMUIHelper.FindDeepChild<Transform>(gameObject, "VolumePage").gameObject;

            btn_quit = MMUIHelper.FindDeepChild<Transform>(gameObject, "btn_quit").gameObject;
            btn_setting = MMUIHelper.FindDeepChild<Transform>(gameObject, "btn_setting").gameObject;
            btn_mail = MMUIHelper.FindDeepChild<Transform>(gameObject, "btn_mail").gameObject;
            btn_localLog = MMUIHelper.FindDeepChild<Transform>(gameObject, "btn_localLog").gameObject;
            btn_blackList = MMUIHelper.FindDeepChild<Transform>(gameObject, "btn_blackList").gameObject;

            heroIcon = MMUIHelper.FindDeepChild<UISprite>(btn_quit, "icon_head");
            UserId = MMUIHelper.FindDeepChild<UILabel>(btn_quit, "label_id");

            mail_new = MMUIHelper.FindDeepChild<Transform>(btn_mail, "haveNew").gameObject;
            mail_num = MMUIHelper.FindDeepChild<UILabel>(mail_new, "label_isNew");

            btn_fightSetting = MMUIHelper.FindDeepChild<Transform>(gameObject, "btn_fightSetting").gameObject;
            btn_announce = MMUIHelper.FindDeepChild<Transform>(gameObject, "btn_announce").gameObject;

            label_mengMi = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_mengMi");

        }

        /// <summary>
        /// Only the "NewMail" key matters, and only while the popup is active and enabled; a change
        /// missed while the popup is closed is picked up by RefreshNewLogic in OnWindowOpen.
        /// </summary>
        public void HandlerNewLogic(string key)
        {
            if (key == "NewMail")
            {
                if (this.isActiveAndEnabled)
                {
                    RefreshNewLogic();
                }
            }
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_close).onClick = ClosePage;
            UIEventListener.Get(btn_quit).onClick = QuitGame;
            UIEventListener.Get(btn_setting).onClick = OpenVolumePage;
            UIEventListener.Get(btn_mail).onClick = OpenMail;
            UIEventListener.Get(btn_fightSetting).onClick = FightSetting;
            UIEventListener.Get(btn_localLog).onClick = SendLocalLog;
            UIEventListener.Get(btn_blackList).onClick = OpenBlackListPopup;
            UIEventListener.Get(btn_announce).onClick = delegate(GameObject go)
            {
                MMUIManager.Instance.OpenWindow("AnnouncementPopup", MMUIHelper.Hash("isShow", true));
            };

            // Paired with the removal in OnDestroy; without that removal, the singleton's event
            // would keep a reference to this window after it is destroyed.
            NewLogicManager.Instance.NewLogicEvent += HandlerNewLogic;
        }

        public override void OnDestroy()
        {
            NewLogicManager.Instance.NewLogicEvent -= HandlerNewLogic;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Passing btn_quit, whose name is not "btn_setting", makes every open start on the
            // main page.
            OpenVolumePage(btn_quit);
            RefreshUI();
            RefreshNewLogic();
            // btn_announce shows the server's bulletin even when the login reply's was not read.
            Singleton<AnnouncementManager>.Instance.GetAnnoucement();
        }

        public void RefreshUI()
        {
            // heroIcon and UserId are found under btn_quit, so when logout is disabled they are
            // hidden along with it.
            btn_quit.SetActive(UniData.Instance.IsLogoutOpen);
            heroIcon.spriteName = HeroUIUtil.GetHeroHeadIconName(User.Me.CurHero);
            UserId.text = "ID:" + User.Me.CurHero.HeroUUID;
            label_mengMi.text = UniData.Instance.MengmiTips;
        }

        public void RefreshNewLogic()
        {
            // The label text is set only when there is new mail; while hidden, the label keeps
            // whatever it last held.
            mail_new.gameObject.SetActive(NewLogicManager.Instance.hasNewMail);
            if (NewLogicManager.Instance.hasNewMail)
            {
                mail_num.text = "新";
            }
        }

        public void ClosePage(GameObject btn)
        {
            MMUIManager.Instance.CloseWindow("SettingPopup");
        }


        public void OpenVolumePage(GameObject btn)
        {
            // The page is chosen by the clicked object's name, so renaming btn_setting in the
            // prefab would send it to the main page like any other button.
            if (btn.name == "btn_setting")
            {
                MainPage.SetActive(false);
                VolumePage.SetActive(true);
                // The volume page reloads its sliders and quality marks each time it is shown.
                VolumePage.GetComponent<VolumeSettingPageUI>().RefreshUI();
                label_title.text = Localization.Get("setting");
            }
            else
            {
                MainPage.SetActive(true);
                VolumePage.SetActive(false);
                label_title.text = Localization.Get("mainMenu");
            }
        }

        public void OpenMail(GameObject btn)
        {
            MMUIManager.Instance.OpenWindow("MailBoxPopup");
        }

        public void QuitGame(GameObject btn)
        {
            // Both answers close this popup; only yes then logs the character out through
            // MMSDKBrige, passing true.
            Action action_yse = delegate()
            {
                MMUIManager.Instance.CloseWindow("SettingPopup");
                MMSDKBrige.Instance.LogoutCharacter(true);
            };
            Action action_no = delegate()
            {
                MMUIManager.Instance.CloseWindow("SettingPopup");
            };

            MMUIManager.Instance.OpenWindow("NormalMessagePopup", MMUIHelper.Hash(
                    "content", Localization.Get("sureQuit"),
                    "action_yes", action_yse,
                    "action_no", action_no));

        }

        private void FightSetting(GameObject button)
        {
            MMUIManager.Instance.OpenWindow("FightSettingPopup");
        }

        private void OpenBlackListPopup(GameObject button)
        {
            MMUIManager.Instance.OpenWindow("BlackListPopup");
        }

        private void SendLocalLog(GameObject button)
        {
            // Posts the SDK user name, hero UUID, hero name and the text from GetLocalData as form
            // fields, with 8-second connect and overall timeouts.
            HTTPRequest request = new HTTPRequest(new Uri(ServerManager.MainServerUri + "log/send-local-log"), HTTPMethods.Post);
            request.Timeout = new TimeSpan(0, 0, 8);
            request.ConnectTimeout = new TimeSpan(0, 0, 8);
            request.AddField("sdkUserName", MMSDKBrige.SDKUserName);
            request.AddField("userUUID", User.Me.CurHero.HeroUUID);
            request.AddField("userHeroName", User.Me.CurHero.UserHeroName);
            request.AddField("localData", GetLocalData());
            request.Send();

            // The waiting indicator stays up until the callback hides it, on success and on
            // failure alike.
            CommonWaiting.Instance.SetActive(true);

            request.Callback += (originalRequest, response) =>
            {
                CommonWaiting.Instance.SetActive(false);
                // A null response, an unsuccessful response or any status other than 200 counts as
                // failure and shows the failure message; otherwise the success message is shown.
                if (response == null || response.IsSuccess == false || response.StatusCode != 200)
                {
                    MessageHelper.ShowShortMessage(new []{"提交日志失败"});
                    return;
                }
                else
                {
                    MessageHelper.ShowShortMessage(new[] { "提交日志成功，技术人员会尽快为您处理" });
                }
            };
        }

        /// <summary>
        /// Joins each saved key that starts with the current hero's UUID as key, "%", decrypted
        /// value, "$". For a hero "U1" with keys "U1a" and "U2b", only "U1a" is written, as
        /// "U1a%&lt;value&gt;$". With no matching keys the result is empty.
        /// </summary>
        private string GetLocalData()
        {
            StringBuilder localBuilder = new StringBuilder();
            foreach (string key in LocalSaveDataManager.Instance.DataKeyList)
            {
                if (key.StartsWith(User.Me.CurHero.HeroUUID))
                {
                    string value;
                    // The stored string is passed through DBHelper's DecryptString before it is
                    // appended, so the plain value is sent.
                    value = PlayerPrefs.GetString(key);
                    localBuilder.Append(key);
                    localBuilder.Append("%");
                    localBuilder.Append(DBHelper.Instance.DecryptString(value));
                    localBuilder.Append("$");
                }
            }
            return localBuilder.ToString();
        }
    }
}
