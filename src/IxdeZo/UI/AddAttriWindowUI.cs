/*
 * Displays the current hero's combat stats together with attribute points that have been allocated
 * but not saved, and lets the player save them, ask for a recommended allocation, or go back.
 * LoadContent caches every label, item row, button and hero model by child name. OnInitialize then
 * wires the three buttons and subscribes EventHandler to the "Data" channel, and OnWindowOpen
 * shows the matching hero model and fills the display. The button handlers only call into the
 * current hero. The display is redrawn in OnWindowOpen, or when EventHandler receives one of five
 * keys. OnDestroy removes the same listener.
 */
using IxdeZo.Data;
using IxdeZo.Fashion;
using FensaVel.UI;
using System;
using System.Collections;
using UnityEngine;

namespace IxdeZo.UI
{
    public class AddAttriWindowUI : MMUIBaseWindow
    {
        private UILabel label_hp;
        private UILabel label_hit;
        private UILabel label_dodge;
        private UILabel label_atkSpd;
        private UILabel label_critical;
        private UILabel label_tenacity;

        private UILabel label_phyAtk;
        private UILabel label_armour;
        private UILabel label_arp;
        private UILabel label_magAtk;
        private UILabel label_magRes;
        private UILabel label_mgp;

        private AddAttriItemUI strength;
        private AddAttriItemUI intelligence;
        private AddAttriItemUI stamina;
        private AddAttriItemUI agility;
        private AddAttriItemUI spirit;
        private AddAttriItemUI luck;

        private GameObject btn_back;
        private GameObject btn_save;
        private GameObject btn_recom;
        private UILabel label_leftAttri;

        private GameObject model_hero1;
        private GameObject model_hero2;
        private GameObject model_hero3;
        private GameObject model_hero4;

        public AddAttriWindowUI()
        {

        }

        /// <summary>
        /// Each lookup is scoped to its container, so names only need to be unique within lBg, rBg,
        /// contentBg, BottomButton or HeroModelBg. This must run before OnInitialize and
        /// OnWindowOpen, because both dereference these fields.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();

            GameObject lBg = MMUIHelper.FindDeepChild(gameObject, "lBg").gameObject;
            label_hp = MMUIHelper.FindDeepChild<UILabel>(lBg, "label_hp");
            label_hit = MMUIHelper.FindDeepChild<UILabel>(lBg, "label_hit");
            label_dodge = MMUIHelper.FindDeepChild<UILabel>(lBg, "label_dodge");
            label_atkSpd = MMUIHelper.FindDeepChild<UILabel>(lBg, "label_atkSpd");
            label_critical = MMUIHelper.FindDeepChild<UILabel>(lBg, "label_critical");
            label_tenacity = MMUIHelper.FindDeepChild<UILabel>(lBg, "label_tenacity");

            GameObject rBg = MMUIHelper.FindDeepChild(gameObject, "rBg").gameObject;
            label_phyAtk = MMUIHelper.FindDeepChild<UILabel>(rBg, "label_phyAtk");
            label_armour = MMUIHelper.FindDeepChild<UILabel>(rBg, "label_armour");
            label_arp = MMUIHelper.FindDeepChild<UILabel>(rBg, "label_arp");
            label_magAtk = MMUIHelper.FindDeepChild<UILabel>(rBg, "label_magAtk");
            label_magRes = MMUIHelper.FindDeepChild<UILabel>(rBg, "label_magRes");
            label_mgp = MMUIHelper.FindDeepChild<UILabel>(rBg, "label_mgp");

            GameObject contentBg = MMUIHelper.FindDeepChild(gameObject, "contentBg").gameObject;
            strength = MMUIHelper.FindDeepChild<AddAttriItemUI>(contentBg, "strength");
            intelligence = MMUIHelper.FindDeepChild<AddAttriItemUI>(contentBg, "intelligence");
            stamina = MMUIHelper.FindDeepChild<AddAttriItemUI>(contentBg, "stamina");
            agility = MMUIHelper.FindDeepChild<AddAttriItemUI>(contentBg, "agility");
            spirit = MMUIHelper.FindDeepChild<AddAttriItemUI>(contentBg, "spirit");
            luck = MMUIHelper.FindDeepChild<AddAttriItemUI>(contentBg, "luck");


            GameObject bottom = MMUIHelper.FindDeepChild(gameObject, "BottomButton").gameObject;
            btn_back = MMUIHelper.FindDeepChild(bottom, "btn_back").gameObject;
            btn_save = MMUIHelper.FindDeepChild(bottom, "btn_save").gameObject;
            btn_recom = MMUIHelper.FindDeepChild(bottom, "btn_recom").gameObject;
            label_leftAttri = MMUIHelper.FindDeepChild<UILabel>(bottom, "label_leftAttri");

            GameObject modelBg = MMUIHelper.FindDeepChild(gameObject, "HeroModelBg").gameObject;
            model_hero1 = MMUIHelper.FindDeepChild(modelBg, "Hero_1").gameObject;
            model_hero2 = MMUIHelper.FindDeepChild(modelBg, "Hero_2").gameObject;
            model_hero3 = MMUIHelper.FindDeepChild(modelBg, "Hero_3").gameObject;
            model_hero4 = MMUIHelper.FindDeepChild(modelBg, "Hero_4").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();

            UIEventListener.Get(btn_back).onClick = BackToLastPage;
            UIEventListener.Get(btn_save).onClick = SaveAttri;
            UIEventListener.Get(btn_recom).onClick = RecomAttri;

            // The channel name and handler must match the RemoveListener call in OnDestroy, or the
            // subscription outlives the window.
            Register("Data");
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            SetModelUI();
            RefreshUI();
        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        private void RefreshUI()
        {
            // Each shown value is the saved final attribute plus the unsaved bonus converted for
            // this hero type. For example, a final HP of 1200 with a bonus HP of 35 writes "1235",
            // and SetBonusTextColor then appends a green "+35".
            SLAttribute finalAttri = User.Me.CurHero.FinalAttribute;
            SLAttribute bonusAttri = User.Me.CurHero.UnSavedAttribute.GetSLAttri(User.Me.CurHero.HeroType);

            label_hp.text = ((float)finalAttri.HP + (float)bonusAttri.HP).ToString("0");
            label_hit.text = ((float)finalAttri.Hit + (float)bonusAttri.Hit).ToString("0");
            label_dodge.text = ((float)finalAttri.Dodge + (float)bonusAttri.Dodge).ToString("0");
            // Attack speed is derived from the hero's attack interval rather than summed from the
            // two attribute sets. An interval of 0.8 gives 1 / 0.8, shown as "1.25".
            label_atkSpd.text = ((1f / User.Me.CurHero.AttackInterval)).ToString("0.00");
            label_critical.text = ((float)finalAttri.Critical + (float)bonusAttri.Critical).ToString("0");
            label_tenacity.text = ((float)finalAttri.Tenacity + (float)bonusAttri.Tenacity).ToString("0");
            label_phyAtk.text = ((float)finalAttri.PhyAttack + (float)bonusAttri.PhyAttack).ToString("0");
            label_armour.text = ((float)finalAttri.Armour + (float)bonusAttri.Armour).ToString("0");
            label_arp.text = ((float)finalAttri.Arp + (float)bonusAttri.Arp).ToString("0");
            label_magAtk.text = ((float)finalAttri.MagAttack + (float)bonusAttri.MagAttack).ToString("0");
            label_magRes.text = ((float)finalAttri.MagicRes + (float)bonusAttri.MagicRes).ToString("0");
            label_mgp.text = ((float)finalAttri.Mgp + (float)bonusAttri.Mgp).ToString("0");

            // These calls must come after the label texts above are set, because each one appends
            // to whatever text the label already holds.
            SetBonusTextColor(label_hp, (float)bonusAttri.HP);
            SetBonusTextColor(label_hit, (float)bonusAttri.Hit);
            SetBonusTextColor(label_dodge, (float)bonusAttri.Dodge);
            // The suffix here comes from the unsaved AttackSpeed bonus, while the number in front
            // of it comes from AttackInterval.
            SetBonusTextColor(label_atkSpd, (float)bonusAttri.AttackSpeed);
            SetBonusTextColor(label_critical, (float)bonusAttri.Critical);
            SetBonusTextColor(label_tenacity, (float)bonusAttri.Tenacity);
            SetBonusTextColor(label_phyAtk, (float)bonusAttri.PhyAttack);
            SetBonusTextColor(label_armour, (float)bonusAttri.Armour);
            SetBonusTextColor(label_arp, (float)bonusAttri.Arp);
            SetBonusTextColor(label_magAtk, (float)bonusAttri.MagAttack);
            SetBonusTextColor(label_magRes, (float)bonusAttri.MagicRes);
            SetBonusTextColor(label_mgp, (float)bonusAttri.Mgp);

            strength.SetAttri(FLAttri.Strength);
            intelligence.SetAttri(FLAttri.Intelligence);
            stamina.SetAttri(FLAttri.Stamina);
            agility.SetAttri(FLAttri.Agility);
            spirit.SetAttri(FLAttri.Spirit);
            luck.SetAttri(FLAttri.Luck);

            // Both buttons are hidden only when no points are left and none are pending. For
            // example, 3 points left and 0 unsaved shows only the recommend button, while 0 left
            // and 2 unsaved shows both.
            label_leftAttri.text = User.Me.CurHero.LeftAttribute.ToString();
            if ((int)User.Me.CurHero.LeftAttribute == 0 && (int)User.Me.CurHero.UnSavedAttriNum == 0)
            {
                btn_save.SetActive(false);
                btn_recom.SetActive(false);
            }
            else
            {
                btn_save.SetActive(!((int)User.Me.CurHero.UnSavedAttriNum == 0));
                btn_recom.SetActive(true);
            }
        }

        /// <summary>
        /// Positive values append a green suffix using an NGUI color tag, and "[-]" closes the
        /// color. Zero or negative values leave the text as it is. Calling this twice on the same
        /// text adds two suffixes, so RefreshUI always rewrites the text first.
        /// </summary>
        private void SetBonusTextColor(UILabel label, float value)
        {
            if (value > 0)
            {
                label.text = MMUIHelper.BuildString(label.text, "[00FF00FF]+", value, "[-]");
            }
            else
            {
                label.text = label.text;
            }
        }

        /// <summary>
        /// All four models are hidden first, so switching heroes never leaves an old model visible.
        /// Only IDs 1 to 4 show a model and refresh its outfit. Any other ID leaves every model
        /// hidden.
        /// </summary>
        private void SetModelUI()
        {
            model_hero1.SetActive(false);
            model_hero2.SetActive(false);
            model_hero3.SetActive(false);
            model_hero4.SetActive(false);

            switch (User.Me.CurHero.ID)
            {
                case 1:
                    model_hero1.SetActive(true);
                    Singleton<FashionManager>.Instance.RefreshRoleFashion(model_hero1.GetComponent<FashionCpt>());
                    break;
                case 2:
                    model_hero2.SetActive(true);
                    Singleton<FashionManager>.Instance.RefreshRoleFashion(model_hero2.GetComponent<FashionCpt>());
                    break;
                case 3:
                    model_hero3.SetActive(true);
                    Singleton<FashionManager>.Instance.RefreshRoleFashion(model_hero3.GetComponent<FashionCpt>());
                    break;
                case 4:
                    model_hero4.SetActive(true);
                    Singleton<FashionManager>.Instance.RefreshRoleFashion(model_hero4.GetComponent<FashionCpt>());
                    break;
            }
        }

        #region Message Handling
        /// <summary>
        /// Adds EventHandler as a listener for the given message type on the shared MessageManager.
        /// </summary>
        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void Obsolete()
        {
        }

        /// <summary>
        /// Messages that arrive while the window is inactive are dropped. Any change made meanwhile
        /// is still picked up, because OnWindowOpen calls RefreshUI. Keys outside the five listed
        /// are ignored, and the hashtable is not read.
        /// </summary>
        public void EventHandler(string key, Hashtable hash)
        {
            if (!gameObject.activeSelf)
            {
                return;
            }

            if (key == "AddAttri" || key == "MinusAttri" || key == "LevelUp" || key == "ConfirmUnsavedAttri" || key == "RecomAddAttri")
            {
                RefreshUI();
            }
        }

        #endregion

        #region Button Events

        /// <summary>
        /// The display does not update here. It changes only when a "ConfirmUnsavedAttri" message
        /// reaches EventHandler.
        /// </summary>
        private void SaveAttri(GameObject button)
        {
            User.Me.CurHero.ConfirmUnsavedAttri();
        }

        private void BackToLastPage(GameObject button)
        {
            // Opens the hero detail window through the UI manager. This handler does not close the
            // current window itself.
            Singleton<MMUIManager>.Instance.OpenWindow("HeroDetailWindow");
        }

        private void RecomAttri(GameObject button)
        {
            // As with saving, the labels and button states change only when a "RecomAddAttri"
            // message reaches EventHandler.
            User.Me.CurHero.RecomAddAttri();
        }

        #endregion
    }
}
