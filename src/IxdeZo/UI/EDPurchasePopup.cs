/*
 * Lists PurchaseManager's diamond packs in a grid of PurchaseItemUI cells and shows the VIP level
 * with progress toward the next one. Cells are created on demand and kept: each redraw adds only
 * the missing cells, fills the first ones with packs sorted by PurchaseID and hides the rest. The
 * window redraws on purchase and VIP messages while shown, and closes itself on open when payment
 * is switched off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// The top-up window (castle btn_purchase, and every "not enough diamonds" offer): the VIP
    /// level with the way to the next one, and the diamond packs of PurchaseManager, one
    /// PurchaseItemUI each, whose buy button starts the billing order. Opened without arguments.
    /// </summary>
    public class EDPurchasePopup : MMUIBaseWindow
    {
        /// <summary>
        /// Prefab cloned per pack; it must carry a PurchaseItemUI.
        /// </summary>
        [SerializeField]
        private GameObject purchaseItem;

        private Transform grid;
        private GameObject btn_close;
        private GameObject btn_privilege;
        private UILabel label_vip;
        private UILabel label_nextVip;
        private UILabel label_fill;
        private UISprite spr_fill;

        /// <summary>
        /// Every cell created so far; cells are reused across redraws and never destroyed here.
        /// </summary>
        private readonly List<GameObject> items = new List<GameObject>();

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void EventHandler(string key, Hashtable hash)
        {
            // Only these three keys redraw, and only while the window is shown.
            if (key == "purchaseDiamond" || key == "PurchaseSuccesss" || key == "vipValue")
            {
                if (gameObject.activeSelf)
                {
                    RefreshUI();
                }
            }
        }

        public override void LoadContent()
        {
            base.LoadContent();
            grid = MMUIHelper.FindDeepChild(gameObject, "grid");
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            btn_privilege = MMUIHelper.FindDeepChild(gameObject, "btn_privilege").gameObject;
            label_vip = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_vip");
            label_nextVip = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_nextVip");
            label_fill = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_fill");
            spr_fill = MMUIHelper.FindDeepChild<UISprite>(gameObject, "spr_fill");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            Register("Data");
            UIEventListener.Get(btn_close).onClick = delegate (GameObject go)
            {
                Singleton<MMUIManager>.Instance.CloseWindow("EDPurchasePopup");
            };
            UIEventListener.Get(btn_privilege).onClick = delegate (GameObject go)
            {
                Singleton<MMUIManager>.Instance.OpenWindow("PrivilegePopup");
            };
        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // The window is drawn before the payment check, so when payment is closed it shows a
            // message and closes straight away.
            RefreshUI();
            if (!Singleton<SDKPayMentManager>.Instance.IsPurchaseOpen)
            {
                MessageHelper.ShowShortMessage("付费尚未开放！");
                Singleton<MMUIManager>.Instance.CloseWindow("EDPurchasePopup");
            }
        }

        public void RefreshUI()
        {
            RefreshVip();
            // Packs in the order of their PurchaseID.
            List<PurchaseInfo> packs = new List<PurchaseInfo>(Singleton<PurchaseManager>.Instance.ProductDic.Values);
            packs.Sort((a, b) => a.PurchaseID.CompareTo(b.PurchaseID));
            // Adds cells until there is one per pack; any surplus from earlier redraws is kept and
            // hidden below.
            while (items.Count < packs.Count)
            {
                GameObject go = (GameObject)Instantiate(purchaseItem);
                go.transform.parent = grid;
                go.transform.localScale = Vector3.one;
                // Three per row, 220 apart and centred on the middle column, with rows 260 down:
                // cell 4 sits at (0, -260).
                go.transform.localPosition = new Vector3((items.Count % 3) * 220 - 220, -(items.Count / 3) * 260, 0);
                items.Add(go);
            }
            for (int i = 0; i < items.Count; i++)
            {
                // Cells beyond the pack count are hidden rather than destroyed.
                items[i].SetActive(i < packs.Count);
                if (i < packs.Count)
                {
                    items[i].GetComponent<PurchaseItemUI>().SetThisPurchaseInfo(packs[i]);
                }
            }
        }

        private void RefreshVip()
        {
            PrivilegeManager privilege = Singleton<PrivilegeManager>.Instance;
            int vip = privilege.UserPrivilege;
            label_vip.text = "VIP" + vip.ToString();
            // The next level's target, as on the VIP page; the top level measures against its own.
            int next = vip >= 15 ? 15 : vip + 1;
            PrivilegeDataInfo target;
            // With no target for the next level, the label shows the money alone over a full bar.
            if (!privilege.PrivilegeDic.TryGetValue(next, out target))
            {
                label_nextVip.text = string.Empty;
                label_fill.text = privilege.CurrentMoney.ToString();
                spr_fill.fillAmount = 1f;
                return;
            }
            int money = privilege.CurrentMoney;
            int goal = target.TargetDiamond;
            label_fill.text = MMUIHelper.BuildString(money, "/", goal);
            // Fill is money over goal, clamped to 0..1, so 300 of 1000 gives 0.3; a goal of zero
            // or less shows a full bar instead of dividing by zero.
            spr_fill.fillAmount = goal > 0 ? Mathf.Clamp01(money * 1f / goal) : 1f;
            // Below level 15 the text names the shortfall and the next level, e.g. 700 more for
            // VIP4 when level 3 stands at 300 of 1000.
            label_nextVip.text = vip >= 15 ? "已达到最高VIP等级" : MMUIHelper.BuildString("再充值", goal - money, "元宝即可成为VIP", next);
        }
    }
}
