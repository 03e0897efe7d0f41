/*
 * Keeps the pet draw buttons' labels in step with PetDrawingManager and ItemManager, and handles
 * leaving the store window. Awake finds the children, wires the buttons and subscribes to "Data".
 * RefreshUI then runs on draw and item-change messages while the page is active. Each label shows
 * the first case that applies: "free" for the single draw only, then the held count of its item,
 * then the price. Both draw buttons call PetDrawingManager whatever their label shows.
 */
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.UI
{
    /// <summary>
    /// The pet draw page of the store window: a single draw (free once a day, else a ticket,
    /// else diamonds) and a ten-draw (ticket or the discounted diamond price).
    /// </summary>
    public class PetPageUI : MonoBehaviour
    {
        /// <summary>
        /// Item ids whose held counts RefreshUI checks for the single and ten draw labels.
        /// </summary>
        private const int OnceItemId = 28;
        private const int TenceItemId = 29;

        private GameObject btn_back;
        private GameObject btn_once;
        private GameObject btn_tence;
        private UILabel label_once;
        private UILabel label_tence;
        private GameObject once_new;
        private GameObject discount_spr;

        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void EventHandler(string key, Hashtable hash)
        {
            if (!gameObject.activeSelf)
            {
                return;
            }
            switch (key)
            {
                case "PetDrawingOnce":
                case "PetDrawingTence":
                case "PetDrawingFree":
                case "ItemChange":
                    RefreshUI();
                    break;
            }
        }

        void Awake()
        {
            // Children must be found first because the handlers below are attached to the found
            // buttons.
            LoadContent();
            UIEventListener.Get(btn_back).onClick = delegate
            {
                Singleton<MMUIManager>.Instance.CloseWindow("StoreWindow");
                // Back closes the store and returns to StoreWindowUI.sourceWindowKey when set,
                // otherwise to CastleWindow.
                if (string.IsNullOrEmpty(StoreWindowUI.sourceWindowKey))
                {
                    Singleton<MMUIManager>.Instance.OpenWindow("CastleWindow");
                }
                else
                {
                    Singleton<MMUIManager>.Instance.OpenWindow(StoreWindowUI.sourceWindowKey);
                    // The key is cleared after use, so a later back goes to CastleWindow unless
                    // some window sets it again.
                    StoreWindowUI.sourceWindowKey = string.Empty;
                }
            };
            UIEventListener.Get(btn_once).onClick = delegate { Singleton<PetDrawingManager>.Instance.PurchaseOnce(); };
            UIEventListener.Get(btn_tence).onClick = delegate { Singleton<PetDrawingManager>.Instance.PurchaseTence(); };
            Register("Data");
        }

        void OnDestroy()
        {
            // The page subscribed itself in Awake, so it removes its own listener here; there is
            // no window base class to do it.
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
        }

        private void LoadContent()
        {
            btn_back = MMUIHelper.FindDeepChild(gameObject, "btn_back").gameObject;
            btn_once = MMUIHelper.FindDeepChild(gameObject, "btn_once").gameObject;
            btn_tence = MMUIHelper.FindDeepChild(gameObject, "btn_tence").gameObject;
            label_once = MMUIHelper.FindDeepChild<UILabel>(btn_once, "label_price");
            label_tence = MMUIHelper.FindDeepChild<UILabel>(btn_tence, "label_price");
            once_new = MMUIHelper.FindDeepChild(btn_once, "haveNew").gameObject;
            discount_spr = MMUIHelper.FindDeepChild(btn_tence, "discount_spr").gameObject;
        }

        public void RefreshUI()
        {
            var drawing = Singleton<PetDrawingManager>.Instance;
            // The haveNew marker is shown exactly when the single draw is free.
            once_new.SetActive(drawing.IsDrawingOnceFree);
            if (drawing.IsDrawingOnceFree)
            {
                label_once.text = Localization.Get("free");
            }
            else if (Singleton<ItemManager>.Instance.GetItemNumById(OnceItemId) > 0)
            {
                label_once.text = Singleton<ItemManager>.Instance.GetItemNumById(OnceItemId).ToString();
            }
            else
            {
                label_once.text = drawing.PetOncePrice.ToString();
            }
            // The discount sprite depends only on IsInPetActivity; the ten-draw text still comes
            // from the held count or PetTencePrice.
            discount_spr.SetActive(Singleton<EDActivityManager>.Instance.IsInPetActivity);
            if (Singleton<ItemManager>.Instance.GetItemNumById(TenceItemId) > 0)
            {
                label_tence.text = Singleton<ItemManager>.Instance.GetItemNumById(TenceItemId).ToString();
            }
            else
            {
                label_tence.text = drawing.PetTencePrice.ToString();
            }
        }
    }
}
