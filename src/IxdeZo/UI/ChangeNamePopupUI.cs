/*
 * Handles a rename popup. OnInitialize wires the two buttons and subscribes to "Data" messages,
 * and OnDestroy unsubscribes. Each OnWindowOpen clears the input and shows the current price.
 * Confirm runs local checks and only then asks AccountManager. The window closes when a
 * "ChangeName" message arrives, not when the request is sent.
 */
using System.Collections;
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// Renaming the hero for diamonds, opened from AccountDetailPopup. The name is checked as the
    /// create form checks it and the price against the diamonds held; the server's "changeName"
    /// reply renames and takes the price (AccountManager), and the popup closes on its "ChangeName".
    /// </summary>
    public class ChangeNamePopupUI : MMUIBaseWindow
    {
        private UIInput inputName;
        private UILabel label_price;
        private GameObject btn_confirm;
        private GameObject btn_close;

        public override void LoadContent()
        {
            base.LoadContent();
            inputName = MMUIHelper.FindDeepChild<UIInput>(gameObject, "inputName");
            label_price = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_price");
            btn_confirm = MMUIHelper.FindDeepChild(gameObject, "btn_confirm").gameObject;
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_confirm).onClick = ChangeName;
            UIEventListener.Get(btn_close).onClick = ClosePage;
            // Removed again in OnDestroy; otherwise the message manager would keep calling a
            // destroyed window.
            Singleton<MessageManager>.Instance.AddListener(EventHandler, "Data");
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Cleared on every open so text from an earlier attempt doesn't carry over.
            inputName.value = string.Empty;
            label_price.text = Singleton<CommonData>.Instance.ChangeNamePrice.ToString();
        }

        public void EventHandler(string key, Hashtable hash)
        {
            // The listener stays registered while the window is hidden, so a ChangeName event then
            // shows no toast and closes nothing.
            if (key == "ChangeName" && gameObject.activeSelf)
            {
                MessageHelper.ShowShortMessage("改名成功");
                ClosePage(btn_close);
            }
        }

        private void ChangeName(GameObject button)
        {
            // Checks run in order and the first failure shows a message and returns: empty after
            // trimming (so all spaces is rejected), forbidden word, same as the current name, too
            // few diamonds.
            string newName = inputName.value.Trim();
            if (newName == string.Empty)
            {
                MessageHelper.ShowShortMessage("名字不能为空");
                return;
            }
            if (RandomNameManager.Instance.IsNameContainForbiddenWord(newName))
            {
                MessageHelper.ShowShortMessage("名字中包含敏感字符");
                return;
            }
            if (newName == User.Me.CurHero.UserHeroName)
            {
                MessageHelper.ShowShortMessage("新名字与原名字相同");
                return;
            }
            // A balance exactly equal to the price passes; nothing is charged here, only the
            // request is sent.
            if (User.Me.CurHero.Diamond < Singleton<CommonData>.Instance.ChangeNamePrice)
            {
                MessageHelper.ShowShortMessage("元宝不足");
                return;
            }
            AccountManager.Instance.AskForChangeName(newName);
        }

        private void ClosePage(GameObject button)
        {
            MMUIManager.Instance.CloseWindow("ChangeNamePopup");
        }
    }
}
