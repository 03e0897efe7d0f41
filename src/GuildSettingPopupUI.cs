/*
 * Edits the player's guild settings in a popup: badge, description, entry rule and power
 * requirement. LoadContent finds the child widgets, OnInitialize binds the button handlers and
 * subscribes to "Data" messages, and each OnWindowOpen copies the current guild status into the
 * widgets through RefreshUI. curBadgeID and curEntryMode hold the pending choice until it is
 * saved. The badge picker window reports a new sprite through a ChooseAnGuildIcon message, and the
 * three option buttons act as one radio group. Saving checks the power text and the description,
 * then hands all four values to GuildDataManager and closes the popup.
 */
using UnityEngine;
using System.Collections;
using FensaVel;
using FensaVel.UI;
using IxdeZo.Data;


/// <summary>
/// 帮会的设置界面（Popup）
/// </summary>
public class GuildSettingPopupUI : MMUIBaseWindow 
{
    /// <summary>
    /// Pending badge ID, 1 to 8 in the mappings below; it starts at 1 and is overwritten from guild
    /// data on every open.
    /// </summary>
    int curBadgeID = 1;
    private UISprite guildBadgeIcon;
    private UIInput guildDesInput;
    private UIInput guildPowerNeedInput;
    private UILabel nameLabel;
    GameObject btn_ScanBadge;
    GameObject btn_acceptAll;
    GameObject btn_acceptNone;
    GameObject btn_needPower;
    GameObject btn_saveSetting;
    GameObject btn_close;
    /// <summary>
    /// Entry rule chosen by the option buttons and sent on save; RefreshUI sets it from guild data
    /// only when that value is one of the three handled cases.
    /// </summary>
    public TermsOfEntry curEntryMode;

    public override void OnInitialize()
    {
        base.OnInitialize();
        // The listener is added here and removed only in OnDestroy, so it keeps receiving
        // "Data" messages after the window closes.
        Register("Data");
        // The button fields are filled by LoadContent, so they must already be set when these
        // handlers are bound.
        UIEventListener.Get(btn_ScanBadge).onClick = OnChooseBadgeBtnClick;
        UIEventListener.Get(btn_acceptAll).onClick = SetToggleA;
        UIEventListener.Get(btn_acceptNone).onClick = SetToggleB;
        UIEventListener.Get(btn_needPower).onClick = SetToggleC;
        UIEventListener.Get(btn_saveSetting).onClick = OnSaveSettingBtnClick;
        UIEventListener.Get(btn_close).onClick = OnCloseButtonClick;
    }

    public override void OnWindowOpen(System.Collections.Hashtable hash, MMUIWindowInfo windowInfoData)
    {
        base.OnWindowOpen(hash, windowInfoData);
        RefreshUI();
    }

    public override void LoadContent()
    {
        // Widgets are found once by child name, so these names must match the window's hierarchy.
        guildBadgeIcon = MMUIHelper.FindDeepChild(gameObject, "badgeIcon").gameObject.GetComponent<UISprite>();
        guildDesInput = MMUIHelper.FindDeepChild(gameObject, "inputDes").gameObject.GetComponent<UIInput>();
        guildPowerNeedInput = MMUIHelper.FindDeepChild(gameObject, "needpowerinput").gameObject.GetComponent<UIInput>();
        nameLabel = MMUIHelper.FindDeepChild(gameObject, "nameLabel").gameObject.GetComponent<UILabel>();
        btn_ScanBadge = MMUIHelper.FindDeepChild(gameObject, "btn_chooseBadge").gameObject;
        btn_acceptAll = MMUIHelper.FindDeepChild(gameObject, "option1").gameObject;
        btn_acceptNone = MMUIHelper.FindDeepChild(gameObject, "option2").gameObject;
        btn_needPower = MMUIHelper.FindDeepChild(gameObject, "option3").gameObject;
        btn_saveSetting = MMUIHelper.FindDeepChild(gameObject, "btn_save").gameObject;
        btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
    }

    public void Register(string type)
    {
        Singleton<MessageManager>.Instance.AddListener(this.EventHandler, type);
    }


    public void Obsolete()
    {
    }

    public override void OnDestroy()
    {
        Singleton<MessageManager>.Instance.RemoveListener(this.EventHandler, "Data");
        base.OnDestroy();
    }

    public void EventHandler(string key, System.Collections.Hashtable hash)
    {
        // Messages are ignored while the popup is hidden, so a badge chosen while it is inactive
        // is not applied.
        if (gameObject.activeSelf)
        {

            if (key == "ChooseAnGuildIcon")
            {
                // The sprite is shown first. A name outside 5.8_tb_1 to 5.8_tb_8 changes the icon
                // but leaves curBadgeID at its previous value; for example, "5.8_tb_3" sets the ID
                // to 3.
                guildBadgeIcon.spriteName = hash["newValue"].ToString();
                switch (hash["newValue"].ToString())
                {
                    case "5.8_tb_1":
                        curBadgeID = 1;
                        break;
                    case "5.8_tb_2":
                        curBadgeID = 2;
                        break;
                    case "5.8_tb_3":
                        curBadgeID = 3;
                        break;
                    case "5.8_tb_4":
                        curBadgeID = 4;
                        break;
                    case "5.8_tb_5":
                        curBadgeID = 5;
                        break;
                    case "5.8_tb_6":
                        curBadgeID = 6;
                        break;
                    case "5.8_tb_7":
                        curBadgeID = 7;
                        break;
                    case "5.8_tb_8":
                        curBadgeID = 8;
                        break;
                }
            }
        }
    }
    void OnCloseButtonClick(GameObject btn)
    {
        Singleton<MMUIManager>.Instance.CloseWindow("GuildSettingPopup");
    }
    /// <summary>
    /// The three toggle methods form a radio group: each shows only its own button's tik child and
    /// sets curEntryMode to match. The clicked object argument is not used, which lets RefreshUI
    /// call them with gameObject.
    /// </summary>
    void SetToggleA(GameObject btn)
    {
        btn_acceptAll.transform.FindChild("tik").gameObject.SetActive(true);
        btn_acceptNone.transform.FindChild("tik").gameObject.SetActive(false);
        btn_needPower.transform.FindChild("tik").gameObject.SetActive(false);
        curEntryMode = TermsOfEntry.ReceiveAll;
    }
    void SetToggleB(GameObject btn)
    {
        btn_acceptAll.transform.FindChild("tik").gameObject.SetActive(false);
        btn_acceptNone.transform.FindChild("tik").gameObject.SetActive(true);
        btn_needPower.transform.FindChild("tik").gameObject.SetActive(false);
        curEntryMode = TermsOfEntry.ReceiveNone;
    }
    void SetToggleC(GameObject btn)
    {
        btn_acceptAll.transform.FindChild("tik").gameObject.SetActive(false);
        btn_acceptNone.transform.FindChild("tik").gameObject.SetActive(false);
        btn_needPower.transform.FindChild("tik").gameObject.SetActive(true);
        curEntryMode = TermsOfEntry.NeedPower;
    }

    void OnSaveSettingBtnClick(GameObject btn)
    {
        // Values come from the input labels rather than from guild data, so any edits made since
        // RefreshUI are what gets sent.
        string change_guildDes = guildDesInput.label.text;
        TermsOfEntry change_entryMode = curEntryMode;
        // Empty text, non-digits or values beyond the int range show a message, and the save
        // stops before the banned-word check.
        int change_powerNeeded;
        if (!int.TryParse(guildPowerNeedInput.label.text, out change_powerNeeded))
        {
            MessageHelper.ShowShortMessage("战力要求请输入有效数字");
            return;
        }
        // On a banned word the popup stays open with the user's edits, so they can be corrected
        // and saved again.
        if (Singleton<RandomNameManager>.Instance.IsNameContainForbiddenWord(change_guildDes))
        {
            MessageHelper.ShowShortMessage("帮会简介不能包含敏感字符哟");
        }
        else
        {
            // Sends the badge ID set by RefreshUI or by the latest badge message, together with
            // the current toggle mode.
            Singleton<GuildDataManager>.Instance.ChangeGuildSetting(curBadgeID, change_entryMode, change_powerNeeded, change_guildDes);
            Singleton<MMUIManager>.Instance.CloseWindow("GuildSettingPopup");
        }
    }

    void OnChooseBadgeBtnClick(GameObject btn)
    {
        // The chosen badge comes back later through the ChooseAnGuildIcon message handled in
        // EventHandler.
        Singleton<MMUIManager>.Instance.OpenWindow("ChooseGuildBadgePopup");
    }
    void RefreshUI()
    {
        // An ID outside 1 to 8 leaves the icon's previous sprite in place, while curBadgeID still
        // takes the stored value.
        curBadgeID = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.GuildIconID;
        switch (curBadgeID)
        {
            case 1:
                guildBadgeIcon.spriteName = "5.8_tb_1";
                break;
            case 2:
                guildBadgeIcon.spriteName = "5.8_tb_2";
                break;
            case 3:
                guildBadgeIcon.spriteName = "5.8_tb_3";
                break;
            case 4:
                guildBadgeIcon.spriteName = "5.8_tb_4";
                break;
            case 5:
                guildBadgeIcon.spriteName = "5.8_tb_5";
                break;
            case 6:
                guildBadgeIcon.spriteName = "5.8_tb_6";
                break;
            case 7:
                guildBadgeIcon.spriteName = "5.8_tb_7";
                break;
            case 8:
                guildBadgeIcon.spriteName = "5.8_tb_8";
                break;
        }
        nameLabel.text = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.GuildName;
        guildPowerNeedInput.label.text = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.EntryPowerNeeded.ToString();
        guildDesInput.label.text = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.GuildDes.ToString();
        // Any other EntryTerm value hits default, which leaves the tiks and curEntryMode as they
        // were after the last open or click.
        switch (Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BasicGuildData.EntryTerm)
        {
            case TermsOfEntry.NeedPower:
                SetToggleC(gameObject);
                break;
            case TermsOfEntry.ReceiveAll:
                SetToggleA(gameObject);
                break;
            case TermsOfEntry.ReceiveNone:
                SetToggleB(gameObject);
                break;
            default:
                break;
        }
    }
}
