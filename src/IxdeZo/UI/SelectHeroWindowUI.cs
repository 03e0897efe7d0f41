/*
 * Character-select window: up to four banners show User.Me.HeroBaseList in order, where filled
 * banners select that hero and empty ones open CreateHeroWindow. Selecting a hero highlights its
 * banner, shows and dresses the single model matching its class, makes that model the drag target,
 * and fills the power label and six stat bars. The start button only asks AccountManager to check
 * waiting status; the game starts when a "SelectHero" key arrives on the "WaitingEvent" channel,
 * which fades the screen and, 0.3 seconds later, selects the stored hero and opens LoadingPopup.
 * enterGame blocks further start clicks until Reset clears it.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UI.UIScripts;
using IxdeZo.Misc;
using FensaVel.UI;
using Wellavia;
using IxdeZo.Fashion;
using IxdeZo.Data;
using FensaVel;

namespace IxdeZo.UI
{
    public class SelectHeroWindowUI : MMUIBaseWindow
    {
        private GameObject btn_start;
        private UILabel label_power;
        private GameObject model_hero1;
        private GameObject model_hero2;
        private GameObject model_hero3;
        private GameObject model_hero4;
        Transform six_int;
        Transform six_str;
        Transform six_agi;
        Transform six_luck;
        Transform six_spi;
        Transform six_sta;
        private GameObject modelBg;

        GameObject[] charBanners = new GameObject[4];
        HeroBaseData baseHeroData;
        /// <summary>
        /// Set by StartGame and cleared by Reset; while it is true the start button does nothing.
        /// </summary>
        bool enterGame;

        public override void OnInitialize()
        {
            base.OnInitialize();
            //不需要在open的时候注册按钮事件
            UIEventListener.Get(btn_start).onClick = delegate(GameObject a)
            {
                if (enterGame == false)
                {
                    AccountManager.Instance.CheckWaitingStatus(false);
                }
            };

        }
        public override void InitEventListener()
        {
            MessageManager.Instance.AddListener(DataEventHandler, "WaitingEvent");
        }

        public override void RemoveEventListener()
        {
            MessageManager.Instance.RemoveListener(DataEventHandler, "WaitingEvent");
        }

        /// <summary>
        /// "SelectHero" is the only key acted on; StartGame ignores its argument, so null is
        /// passed.
        /// </summary>
        public void DataEventHandler(string key, Hashtable hash)
        {
            if (key == "SelectHero")
            {
                StartGame(null);
            }
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Handlers are assigned before the first banner is auto-selected. The hero count is
            // read at each open, so once the list reaches a banner, that banner switches from
            // creating a hero to selecting one.
            ResetBannerEvent();
            RefreshUI();
            if (User.Me.HeroBaseList.Count > 0)
            {
                // With at least one hero, banner 0 holds the first hero, so the window opens with
                // it selected and its stats shown.
                SelectExistedHero(charBanners[0]);
            }
            else
            {
                // With no heroes, no model is shown and baseHeroData is not set here.
                model_hero1.SetActive(false);
                model_hero2.SetActive(false);
                model_hero3.SetActive(false);
                model_hero4.SetActive(false);
            }
        }

        public override void LoadContent()
        {
            btn_start = MMUIHelper.FindDeepChild(gameObject, "startButton").gameObject;
            label_power = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_power");
            modelBg = MMUIHelper.FindDeepChild(gameObject, "modelBg").gameObject;
            model_hero1 = MMUIHelper.FindDeepChild(modelBg, "Hero_1").gameObject;
            model_hero2 = MMUIHelper.FindDeepChild(modelBg, "Hero_2").gameObject;
            model_hero3 = MMUIHelper.FindDeepChild(modelBg, "Hero_3").gameObject;
            model_hero4 = MMUIHelper.FindDeepChild(modelBg, "Hero_4").gameObject;
            // Banners are found by the names "banner1" to "banner4"; array index i matches the
            // HeroBaseList index used by RefreshUI and ResetBannerEvent.
            for (int i = 0; i < charBanners.Length; i++)
            {
                charBanners[i] = MMUIHelper.FindDeepChild(gameObject, "banner" + (i + 1)).gameObject;
            }

            Transform six_Value = MMUIHelper.FindDeepChild(gameObject, "six_j");
            six_int = six_Value.FindChild("six_int");
            six_str = six_Value.FindChild("six_str");
            six_agi = six_Value.FindChild("six_agi");
            six_luck = six_Value.FindChild("six_luck");
            six_spi = six_Value.FindChild("six_spi");
            six_sta = six_Value.FindChild("six_sta");
        }

        public void ResetBannerEvent()
        {
            for (int i = 0; i < charBanners.Length; i++)
            {
                if (i < User.Me.HeroBaseList.Count)
                {
                    UIEventListener.Get(charBanners[i]).onClick = SelectExistedHero;
                }
                else
                {
                    UIEventListener.Get(charBanners[i]).onClick = CreateNewHero;

                }
            }
        }

        private void CreateNewHero(GameObject button)
        {
            MMUIManager.Instance.OpenWindow("CreateHeroWindow");
        }

        private void SelectExistedHero(GameObject button)
        {
            // All four models are hidden first, so only the one matching the class stays visible.
            model_hero1.SetActive(false);
            model_hero2.SetActive(false);
            model_hero3.SetActive(false);
            model_hero4.SetActive(false);

            // Each banner's normalSprite is reset along with its shown sprite, so the UIButton
            // does not swap the old look back when its state changes; the clicked banner is then
            // marked.
            for (int i = 0; i < charBanners.Length; i++)
            {
                charBanners[i].GetComponent<UISprite>().spriteName = "xuanze_button_1_2";
                charBanners[i].GetComponent<UIButton>().normalSprite = "xuanze_button_1_2";
            }
            button.GetComponent<UISprite>().spriteName = "xuanze_button_1_1";
            button.GetComponent<UIButton>().normalSprite = "xuanze_button_1_1";
            // The hero comes from the banner's HeroBanner, which RefreshUI fills; OpenLoadingPopup
            // later sends this same baseHeroData.
            baseHeroData = button.GetComponent<HeroBanner>().ThisHeroBaseData;
            label_power.text = baseHeroData.UserHeroPower;

            //模型切换
            switch (baseHeroData.HeroType)
            {
                case "Knight":
                    model_hero1.SetActive(true);
                    // Sets the rotation to -180 degrees about Y, undoing any turn left over from
                    // dragging.
                    model_hero1.transform.localEulerAngles = new Vector3(0, -180, 0);
                    modelBg.GetComponent<DragModel>().DragedModel = model_hero1;
                    //这里不要传true，要不然会影响属性显示
                    model_hero1.GetComponent<FashionCpt>().SetFashion(baseHeroData.GetFashionInfo());
                    break;
                case "Warrior":
                    model_hero2.SetActive(true);
                    model_hero2.transform.localEulerAngles = new Vector3(0, -180, 0);
                    modelBg.GetComponent<DragModel>().DragedModel = model_hero2;
                    model_hero2.GetComponent<FashionCpt>().SetFashion(baseHeroData.GetFashionInfo());
                    break;
                case "Archer":
                    model_hero3.SetActive(true);
                    model_hero3.transform.localEulerAngles = new Vector3(0, -180, 0);
                    modelBg.GetComponent<DragModel>().DragedModel = model_hero3;
                    model_hero3.GetComponent<FashionCpt>().SetFashion(baseHeroData.GetFashionInfo());
                    break;
                case "Mage":
                    model_hero4.SetActive(true);
                    model_hero4.transform.localEulerAngles = new Vector3(0, -180, 0);
                    modelBg.GetComponent<DragModel>().DragedModel = model_hero4;
                    model_hero4.GetComponent<FashionCpt>().SetFashion(baseHeroData.GetFashionInfo());
                    break;
            }

            // A hero type outside the four cases shows no model but still updates power and stats.
            RefreshSixValue();
        }


        private void RefreshSixValue()
        {
            // int.Parse throws if UserHeroLevel is not an integer string.
            int level = int.Parse(baseHeroData.UserHeroLevel);
            // This is the stat ceiling for the level. For example, level 10 gives 0.19*100 + 14.45
            // + 4 = 37.45, so a strength of 20 fills about 0.53 of its bar. The quadratic has no
            // real roots, so max stays positive for every level and the division never divides by
            // zero.
            float max = 0.19f * level * level + 1.445f * level + 4;
            // SixValueUI.SetValue places the bar at PosInOne times the ratio, raising 0 to 0.1 and
            // capping at 1, so every stat above max draws full.
            six_int.GetComponent<SixValueUI>().SetValue((float)baseHeroData.Intelligence / max);
            six_str.GetComponent<SixValueUI>().SetValue((float)baseHeroData.Strength / max);
            six_agi.GetComponent<SixValueUI>().SetValue((float)baseHeroData.Agility / max);
            six_luck.GetComponent<SixValueUI>().SetValue((float)baseHeroData.Luck / max);
            six_spi.GetComponent<SixValueUI>().SetValue((float)baseHeroData.Spirit / max);
            six_sta.GetComponent<SixValueUI>().SetValue((float)baseHeroData.Stamina / max);

        }

        private void StartGame(GameObject button)
        {

            enterGame = true;

            // The delay passed to Invoke equals the 0.3-second fade time. Invoke looks up the
            // method by name, so renaming OpenLoadingPopup breaks this without a compile error.
            AlphaMaskTransition.Create().SimpleFadeInOut(0.3f);

            Invoke("OpenLoadingPopup", 0.3f);

        }

        /// <summary>
        /// Clears enterGame so a reused window accepts the start button again.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            enterGame = false;
        }

        private void OpenLoadingPopup()
        {
            AccountManager.Instance.SelectHero(baseHeroData);
            MMUIManager.Instance.OpenWindow("LoadingPopup");
        }

        private void RefreshUI()
        {
            for (int i = 0; i < charBanners.Length; i++)
            {
                if (i < User.Me.HeroBaseList.Count)
                {
                    charBanners[i].GetComponent<HeroBanner>().SetInfo(User.Me.HeroBaseList[i]);
                }
                else
                {
                    // Slots past the end of HeroBaseList receive null.
                    charBanners[i].GetComponent<HeroBanner>().SetInfo(null);
                }
            }
        }
    }
}
