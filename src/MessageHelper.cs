/*
 * Static helpers that build the Hashtable a popup window reads and open that window by name
 * through MMUIManager. The keys must match what each window looks up: for example "content",
 * "action_yes" and "action_no" for NormalMessagePopup, or "MessageList" for ShortPopUpWindow. The
 * purchase helpers choose texts, price and an optional item for each PurchaseTimesType.
 */
using System;
using UnityEngine;
using IxdeZo.Data;
using System.Collections;
using System.Collections.Generic;
using FensaVel.UI;

public class MessageHelper
{
    /// <summary>
    /// 显示短消息
    /// </summary>
    /// <param name="strList">消息内容</param>
    public static void ShowShortMessage(params string[] strList)
    {
        // Copies the params array into a List, so ShortPopUpWindow receives a List<string> under
        // "MessageList"; a call with no arguments sends an empty list.
        List<string> messages = new List<string>();
        for (int i = 0; i < strList.Length; i++)
        {
            messages.Add(strList[i]);
        }
        MMUIManager.Instance.OpenWindow("ShortPopUpWindow", FensaVel.UI.MMUIHelper.Hash("MessageList", messages));
    }

    /// <summary>
    /// Fills the title, content and a tip showing leftTimes for the given type, then opens
    /// NormalPurchasePopup. For Stage, Pvp, BlackStore, Build, FastFight and PurchaseGold, the
    /// passed price is replaced by CommonData's price for currentTimes; Dungeon keeps the caller's
    /// price. A type without a case leaves all three texts empty.
    /// </summary>
    public static void ShowPurchaseTimesMessage(PurchaseTimesType type, int currentTimes, int leftTimes, int price, System.Action purchaseCallBack)
    {
        var content = string.Empty;
        var contentTips = string.Empty;
        var title = string.Empty;
        ItemInfo item = null;
        switch (type)
        {
            case PurchaseTimesType.Dungeon:
                title += "购买挑战次数";
                content += "花费元宝购买魔塔挑战次数？";
                contentTips += string.Format("今日可购买{0}次，每天早上5点重置，提升[FF984BFF]VIP等级[-]增加上限", leftTimes.ToString());
                // Dungeon and Stage also attach an item read from AllItemDic (keys 21 and 20); a
                // missing key throws KeyNotFoundException.
                item = ItemManager.Instance.AllItemDic[21];
                break;
            case PurchaseTimesType.Stage:
                title += "购买扫荡次数";
                content += "花费元宝购买扫荡次数？";
                contentTips += string.Format("今日可购买{0}次，每天早上5点重置，提升[FF984BFF]VIP等级[-]增加上限", leftTimes.ToString());
                price = (int)CommonData.Instance.GetTimesDiamondPrice(PurchaseTimesType.Stage, currentTimes);
                item = ItemManager.Instance.AllItemDic[20];
                break;
            case PurchaseTimesType.Pvp:
                title += "购买挑战次数";
                content += "花费元宝购买比武场挑战次数？";
                contentTips += string.Format("今日可购买{0}次，每天早上5点重置，提升[FF984BFF]VIP等级[-]增加上限", leftTimes.ToString());
                price = (int)CommonData.Instance.GetTimesDiamondPrice(PurchaseTimesType.Pvp, currentTimes);
                break;
            case PurchaseTimesType.BlackStore:
                title += "购买刷新次数";
                content += "花费元宝购买商店刷新次数？";
                contentTips += string.Format("今日可购买{0}次，每天早上5点重置，提升[FF984BFF]VIP等级[-]增加上限", leftTimes.ToString());
                price = (int)CommonData.Instance.GetTimesDiamondPrice(PurchaseTimesType.BlackStore, currentTimes);
                break;
            case PurchaseTimesType.Build:
                title += "购买锻造次数";
                content += "花费元宝购买装备锻造次数？";
                contentTips += string.Format("今日可购买{0}次，每天早上5点重置，提升[FF984BFF]VIP等级[-]增加上限", leftTimes.ToString());
                price = (int)CommonData.Instance.GetTimesDiamondPrice(PurchaseTimesType.Build, currentTimes);
                break;
            case PurchaseTimesType.FastFight:
                title += "购买快速战斗次数";
                content += "花费元宝购买快速战斗次数？";
                contentTips += string.Format("今日可购买{0}次，每天早上5点重置，提升[FF984BFF]VIP等级[-]增加上限", leftTimes.ToString());
                price = (int)CommonData.Instance.GetTimesDiamondPrice(PurchaseTimesType.FastFight, currentTimes);
                break;
            case PurchaseTimesType.PurchaseGold:
                title += "购买银币次数";
                content += "花费元宝补充银币购买次数？";
                contentTips += string.Format("今日可购买{0}次，每天早上5点重置，提升[FF984BFF]VIP等级[-]增加上限", leftTimes.ToString());
                price = (int)CommonData.Instance.GetTimesDiamondPrice(PurchaseTimesType.PurchaseGold, currentTimes);
                break;
        }

        // "Item" is added only when set, so for the other types the purchase window gets no such
        // key.
        Hashtable hash = new Hashtable();
        hash.Add("Title", title);
        hash.Add("Content", content);
        hash.Add("ContentTips", contentTips);
        hash.Add("PurchaseCallBack", purchaseCallBack);

        hash.Add("Price", price);
        if (item != null)
        {
            hash.Add("Item", item);
        }
        MMUIManager.Instance.OpenWindow("NormalPurchasePopup", hash);
    }

    /// <summary>
    /// Builds a two-line message (content, CRLF, tip) for the type and shows it in
    /// NormalMessagePopup, with a yes action that opens PrivilegePopup. No "action_no" is given, so
    /// the other button only closes. An unlisted type leaves amount empty, and the popup still
    /// shows it because the key is present.
    /// </summary>
    public static void ShowTimesUsedUpMessage(PurchaseTimesType type)
    {
        var content = string.Empty;
        var contentTips = string.Empty;
        var amount = string.Empty;
        switch (type)
        {
            case PurchaseTimesType.Dungeon:
                content += "魔塔购买次数已用完，每日早上[FF984BFF]5点[-]重置";
                contentTips += "提升[FF984BFF]VIP等级[-]增加上限";
                amount = content + "\r\n" + contentTips;
                break;
            case PurchaseTimesType.Stage:
                content += "扫荡购买次数已用完，每日早上[FF984BFF]5点[-]重置";
                contentTips += "提升[FF984BFF]VIP等级[-]增加上限";
                amount = content + "\r\n" + contentTips;
                break;
            case PurchaseTimesType.Pvp:
                content += "挑战次数已用完，每日早上[FF984BFF]5点[-]重置";
                contentTips += "提升[FF984BFF]VIP等级[-]增加上限";
                amount = content + "\r\n" + contentTips;
                break;
            case PurchaseTimesType.BlackStore:
                content += "刷新次数已用完，每日早上[FF984BFF]5点[-]重置";
                contentTips += "提升[FF984BFF]VIP等级[-]增加上限";
                amount = content + "\r\n" + contentTips;
                break;
            case PurchaseTimesType.Build:
                content += "锻造次数已用完，每日早上[FF984BFF]5点[-]重置";
                contentTips += "提升[FF984BFF]VIP等级[-]增加上限";
                amount = content + "\r\n" + contentTips;
                break;
            case PurchaseTimesType.FastFight:
                content += "快速战斗次数已用完，每日早上[FF984BFF]5点[-]重置";
                contentTips += "提升[FF984BFF]VIP等级[-]增加上限";
                amount = content + "\r\n" + contentTips;
                break;
            case PurchaseTimesType.PurchaseGold:
                content += "银币购买次数已用完，每日早上[FF984BFF]5点[-]重置";
                contentTips += "提升[FF984BFF]VIP等级[-]增加上限";
                amount = content + "\r\n" + contentTips;
                break;
            case PurchaseTimesType.GuildStore:
                content += "刷新次数已用完，每日早上[FF984BFF]5点[-]重置";
                contentTips += "提升[FF984BFF]VIP等级[-]增加上限";
                amount = content + "\r\n" + contentTips;
                break;
            case PurchaseTimesType.Adventure:
                content += "购买次数已用完，每日早上[FF984BFF]5点[-]重置";
                contentTips += "提升[FF984BFF]VIP等级[-]增加上限";
                amount = content + "\r\n" + contentTips;
                break;

        }

        System.Action yesCallBack = delegate () {
            MMUIManager.Instance.OpenWindow("PrivilegePopup");
        };
        Hashtable hash = new Hashtable();
       
        hash.Add("content", amount);
        hash.Add("action_yes", yesCallBack);
        MMUIManager.Instance.OpenWindow("NormalMessagePopup", hash);
        // Closes NormalPurchasePopup after opening the notice, so the used-up message replaces any
        // open purchase dialog.
        MMUIManager.Instance.CloseWindow("NormalPurchasePopup");
    }

    /// <summary>
    /// 显示带标题普通弹窗口
    /// </summary>
    public static void ShowNormalText(string content, string title)
    {
        MMUIManager.Instance.OpenWindow("NormalTextPopup", FensaVel.UI.MMUIHelper.Hash("Content", content, "Title", title));
    }
    /// <summary>
    /// Same as the two-argument form, with an added "yesAction" entry for NormalTextPopup.
    /// </summary>
    public static void ShowNormalText(string content, string title, System.Action yesAction)
    {
        MMUIManager.Instance.OpenWindow("NormalTextPopup", FensaVel.UI.MMUIHelper.Hash("Content", content, "Title", title, "yesAction", yesAction));
    }
    /// <summary>
    /// 显示普通弹窗口
    /// </summary>
    /// <param name="content">窗口内容</param>
    public static void ShowNormalMessage(string content, System.Action YesCallBack)
    {
        // Without an "action_no" entry, NormalMessagePopup's second button only closes the popup.
        Hashtable hash = new Hashtable();
        hash.Add("content", content);
        hash.Add("action_yes", YesCallBack);
        MMUIManager.Instance.OpenWindow("NormalMessagePopup", hash);
    }
    /// <summary>
    /// 显示普通弹窗口
    /// </summary>
    /// <param name="content">窗口内容</param>
    public static void ShowNormalMessage(string content, System.Action YesCallBack, System.Action noCallBack)
    {
        Hashtable hash = new Hashtable();
        hash.Add("content", content);
        hash.Add("action_yes", YesCallBack);
        hash.Add("action_no", noCallBack);
        MMUIManager.Instance.OpenWindow("NormalMessagePopup", hash);
    }
}
