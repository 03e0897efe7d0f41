/*
 * Builds one row of the fashion-change list from a FashionInfo: icon, frame, name, a bonus line,
 * and one button whose action depends on whether the current hero wears this piece in its slot.
 * The button calls Wear or TakeOff. These move pieces between the hero's BodyFashionList and
 * BagFashionList, then hand off to AfterChange, which recomputes attributes, saves, refreshes the
 * shown outfit and broadcasts events. LoadContent must run before any widget is touched, so both
 * Awake and SetFashionToChange call it, and it does the child lookups only once.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// One row of the change-fashion popup, also used for the piece the slot holds now: icon, name,
    /// bonuses, and one button that wears the piece (the old one goes back to the bag) or takes it
    /// off. A change is saved, the stats and the hero's model are refreshed.
    /// </summary>
    public class ChangeFashionItemUI : MonoBehaviour
    {
        private UISprite fashionIcon;
        private UISprite fashionFrame;
        private UILabel label_name;
        private UILabel label_bonus;
        private GameObject isNew;
        private GameObject btn_change;
        private UILabel label_change;

        private FashionInfo thisFashionInfo;

        /// <summary>
        /// Loop-list payload that carries the piece for one row.
        /// </summary>
        public class ChangeFashionItemData : LoopItemData
        {
            public FashionInfo FashionData;

            public ChangeFashionItemData(FashionInfo fashion)
            {
                FashionData = fashion;
            }
        }

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            // fashionIcon doubles as the "already loaded" flag, because SetFashionToChange may be
            // called before Awake has run on the row.
            if (fashionIcon != null)
            {
                return;
            }
            fashionIcon = MMUIHelper.FindDeepChild<UISprite>(gameObject, "fashionIcon");
            // The frame is searched under the icon, not under the row root.
            fashionFrame = MMUIHelper.FindDeepChild<UISprite>(fashionIcon.gameObject, "frame");
            label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
            label_bonus = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_bonus");
            isNew = MMUIHelper.FindDeepChild(gameObject, "isNew").gameObject;
            btn_change = MMUIHelper.FindDeepChild(gameObject, "btn_change").gameObject;
            label_change = MMUIHelper.FindDeepChild<UILabel>(btn_change, "label_change");
        }

        public void SetFashionToChange(FashionInfo fashion)
        {
            LoadContent();
            thisFashionInfo = fashion;
            fashionIcon.spriteName = EquipUIUtil.GetFashionSpriteName(fashion);
            fashionFrame.spriteName = EquipUIUtil.GetFashionFrameName(fashion);
            label_name.text = fashion.FaName;
            System.Text.StringBuilder bonus = new System.Text.StringBuilder();
            // Each bonus becomes attribute name, "+", and the value as a percent, with two spaces
            // between entries; a value of 0.05 formats through {0:0%} as "5%".
            foreach (System.Collections.Generic.KeyValuePair<SLAttri, float> kv in fashion.BonusDic)
            {
                if (bonus.Length > 0)
                {
                    bonus.Append("  ");
                }
                bonus.Append(AttributeUIUtil.GetSLAttriString(kv.Key)).Append("+").Append(string.Format("{0:0%}", kv.Value));
            }
            label_bonus.text = bonus.ToString();

            HeroInfo hero = User.Me.CurHero;
            FashionInfo worn;
            // TryGetValue leaves worn null both when the slot key is absent and when the slot
            // holds null (as TakeOff leaves it), so both read as an empty slot.
            hero.BodyFashionList.TryGetValue(fashion.FaPosition, out worn);
            // The new badge only shows on a piece that isn't the one worn, and only if its slot
            // position is listed in NewFashionPos.
            isNew.SetActive(worn != fashion && Singleton<NewLogicManager>.Instance.NewFashionPos.Contains(fashion.FaPosition));
            if (worn == fashion)
            {
                label_change.text = Localization.Get("unload");
                // Assigning onClick replaces the previous handler, so a reused row never keeps the
                // action of the piece it showed before.
                UIEventListener.Get(btn_change).onClick = delegate (GameObject go) { TakeOff(); };
            }
            else
            {
                // "load" when the slot is empty, "change" when another piece is already worn
                // there.
                label_change.text = Localization.Get(worn == null ? "load" : "change");
                UIEventListener.Get(btn_change).onClick = delegate (GameObject go)
                {
                    Wear();
                    // Wearing closes the popup; taking off (the other branch) leaves it open.
                    Singleton<MMUIManager>.Instance.CloseWindow("ChangeFashionPopup");
                };
            }
        }

        private void Wear()
        {
            HeroInfo hero = User.Me.CurHero;
            FashionInfo old;
            hero.BodyFashionList.TryGetValue(thisFashionInfo.FaPosition, out old);
            // The chosen piece leaves the bag and the piece it replaces, if any, goes back in, so
            // neither ends up in both lists.
            hero.BagFashionList.Remove(thisFashionInfo);
            if (old != null)
            {
                hero.BagFashionList.Add(old);
            }
            hero.BodyFashionList[thisFashionInfo.FaPosition] = thisFashionInfo;
            AfterChange(hero);
        }

        private void TakeOff()
        {
            HeroInfo hero = User.Me.CurHero;
            // The slot is kept with a null value rather than removed; SetFashionToChange reads
            // that as empty.
            hero.BodyFashionList[thisFashionInfo.FaPosition] = null;
            hero.BagFashionList.Add(thisFashionInfo);
            AfterChange(hero);
        }

        private static void AfterChange(HeroInfo hero)
        {
            // Attributes are recomputed before saving and before the TotalPower event, so
            // listeners of that event read the new values.
            hero.UpdateFinalAttribute();
            hero.SaveFashionData();
            Singleton<FashionManager>.Instance.RefreshMyselfRoleFashion();
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Fashion");
            Singleton<MessageManager>.Instance.CastEvent("Data", "ChangeFashion");
        }
    }
}
