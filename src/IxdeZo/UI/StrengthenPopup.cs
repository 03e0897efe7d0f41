/*
 * Popup offering three shortcuts. LoadContent caches the close button and the three shortcut
 * buttons, and OnInitialize points all three shortcuts at JumpPage and the close button at
 * ClosePage. JumpPage routes by the clicked object's name and then closes the popup. Pet
 * cultivation and genius go through JumpHelper, while hero strengthening opens HeroDetailWindow
 * through MMUIManager.
 */
using IxdeZo.Data;
using FensaVel.UI;
using System.Collections;
using UnityEngine;

namespace IxdeZo.UI
{
    public class StrengthenPopup : MMUIBaseWindow
    {
        GameObject btn_close;
        GameObject btn_petCultvate;
        GameObject btn_strengthenHero;
        GameObject btn_genius;

        public override void LoadContent()
        {
            this.btn_close = MMUIHelper.FindDeepChild(this.gameObject, "btn_close").gameObject;
            this.btn_petCultvate = MMUIHelper.FindDeepChild(this.gameObject, "btn_petCultvate").gameObject;
            this.btn_strengthenHero = MMUIHelper.FindDeepChild(this.gameObject, "btn_strengthenHero").gameObject;
            this.btn_genius = MMUIHelper.FindDeepChild(this.gameObject, "btn_genius").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            // These listeners use fields filled by LoadContent, so those buttons must already be
            // found by this point.
            UIEventListener.Get(this.btn_petCultvate).onClick = JumpPage;
            UIEventListener.Get(this.btn_strengthenHero).onClick = JumpPage;
            UIEventListener.Get(this.btn_genius).onClick = JumpPage;

            UIEventListener.Get(this.btn_close).onClick = ClosePage;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
        }

        void ClosePage(GameObject btn)
        {
            Singleton<MMUIManager>.Instance.CloseWindow("StrengthenPopup");
        }

        void JumpPage(GameObject btn)
        {
            // Routing compares GameObject names, so renaming a button in the prefab drops its
            // jump; a name that matches no branch only closes the popup.
            if (btn.name == "btn_petCultvate")
            {
                JumpHelper.JumpTo("PetCultivateWindow");
            }
            else if (btn.name == "btn_strengthenHero")
            {
                Singleton<MMUIManager>.Instance.OpenWindow("HeroDetailWindow");
            }
            else if (btn.name == "btn_genius")
            {
                JumpHelper.JumpTo("GeniusWindow");
            }
            ClosePage(this.btn_close);
        }
    }
}
