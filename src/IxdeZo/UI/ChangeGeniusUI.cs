/*
 * Shows one genius with its icon, name, level and description, plus a button whose label and
 * handler depend on whether the genius is equipped. SetThisGeniusInfo stores the genius and
 * repaints right away. The click handlers bound here have empty bodies, so the button only changes
 * its label.
 */
using UnityEngine;
using FensaVel;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class ChangeGeniusUI : MonoBehaviour
    {
         UISprite GeniusIcon;
        UILabel name;
        UILabel label_des;

        GameObject btn_choose;
        UILabel label_choose;

        GeniusInfo ThisGeniusInfo;

        /// <summary>
        /// Wraps one GeniusInfo as a loop scroll view item, in the same way as the row data in
        /// ChangeGeniusItemUI.
        /// </summary>
        public class ChooseGeniusData : LoopItemData
        {
            public GeniusInfo theGenius;

            public ChooseGeniusData(GeniusInfo gData)
            {
                theGenius = gData;
            }
        }
        void Awake()
        {
            LoadContent();
        }

        void Start()
        {

        }

        void Update()
        {
            
        }

        private void LoadContent()
        {
             GeniusIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "GeniusIcon");
            name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "name");
            label_des = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_des");

            btn_choose = MMUIHelper.FindDeepChild(gameObject, "btn_choose").gameObject;
            label_choose = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_choose");
        }

        /// <summary>
        /// RefreshUI reads the genius's fields with no null check, so the argument has to be a real
        /// GeniusInfo.
        /// </summary>
        public void SetThisGeniusInfo(GeniusInfo genius)
        {
            this.ThisGeniusInfo = genius;
            RefreshUI();

        }

        private void RefreshUI()
        {
            GeniusIcon.spriteName=GeniusUIUtil.GetGeniusIconSprite(ThisGeniusInfo);

            // Joins the name, two spaces, the current level and a fixed suffix string, instead of
            // the localized suffix that the other genius views use.
            name.text = MMUIHelper.BuildString(ThisGeniusInfo.Name, "  ", ThisGeniusInfo.CurrentLevel,"阶");
            label_des.text = ThisGeniusInfo.GeniusDisplayDes;

            // Equipped geniuses get the unload handler and label, and all others get the choose
            // handler with the "change" label.
            if (ThisGeniusInfo.IsEquiped)
            {
                UIEventListener.Get(btn_choose).onClick = UnloadGenius;
                label_choose.text = Localization.Get("unload");
            }
            else
            {
                UIEventListener.Get(btn_choose).onClick = ChooseGenius;
                label_choose.text = Localization.Get("change");
            }
        }

        private void ChooseGenius(GameObject btn)
        {

        }

        private void UnloadGenius(GameObject btn)
        {

        }
    }
}
