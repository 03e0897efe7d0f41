/*
 * Popup for one TotemInfo, passed under "TotemInfo". It shows the icon, name, level, the bonus now
 * and at the next level, the upgrade material held and its cost, and three pet slots. The upgrade
 * button ranks the totem up or levels it up depending on IsRankLevel, and redraws after a success.
 * The popup listens on the "Adventure" channel to redraw on "ChangeTotemPet", and closing it casts
 * "RefreshCachedEvents" on the same channel. The XLua attributes mark the class for Lua access.
 */
using System.Collections;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;
using XLua;

namespace IxdeZo.UI
{
    [LuaCallCSharp]
    [Hotfix]
    public class TotemPopupUI : MMUIBaseWindow
    {
        UISprite _totemIcon;
        UILabel _label_totemName;
        UILabel _label_totemLevel;
        UILabel _curBonusDes;
        UILabel _label_curBonusValue;
        UILabel _label_nextBonus;
        UISprite _matIcon;
        GameObject _btn_upgrade;
        UILabel _label_upgradeDes;
        UILabel _label_matNum;
        UILabel _label_costMatNum;
        GameObject _btn_close;
        TotemPetUI _totemPet1;
        TotemPetUI _totemPet2;
        TotemPetUI _totemPet3;

        /// <summary>
        /// Replaced on every open; each redraw and upgrade reads from it.
        /// </summary>
        TotemInfo _totemInfo;
        public override void LoadContent()
        {
            base.LoadContent();
            _totemIcon = this.gameObject.FindDeepChild<UISprite>("icon");
            _label_totemName = this.gameObject.FindDeepChild<UILabel>("label_name");
            _label_totemLevel = this.gameObject.FindDeepChild<UILabel>("label_level");
            _curBonusDes = this.gameObject.FindDeepChild<UILabel>("curBonus");
            // The bonus value label is a child of the curBonus label, so it is looked up beneath
            // it.
            _label_curBonusValue = this._curBonusDes.gameObject.FindDeepChild<UILabel>("label_bonus");
            _label_nextBonus = this.gameObject.FindDeepChild<UILabel>("label_nextBonus");

            this._btn_upgrade = this.gameObject.FindDeepChild("btn_upgrade").gameObject;
            // The upgrade title label and the cost label are looked up inside the upgrade button.
            this._label_upgradeDes = this._btn_upgrade.FindDeepChild<UILabel>("titleLabel");
            this._label_matNum = this.gameObject.FindDeepChild<UILabel>("label_matNum");
            this._label_costMatNum = this._btn_upgrade.FindDeepChild<UILabel>("label_costMatNum");
            this._matIcon = this.gameObject.FindDeepChild<UISprite>("itemIcon");

            this._totemPet1 = this.gameObject.FindDeepChild<TotemPetUI>("totemPet1");
            this._totemPet2 = this.gameObject.FindDeepChild<TotemPetUI>("totemPet2");
            this._totemPet3 = this.gameObject.FindDeepChild<TotemPetUI>("totemPet3");

            this._btn_close = this.gameObject.FindDeepChild("btn_close").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(this._btn_close).onClick = Close;
            UIEventListener.Get(this._btn_upgrade).onClick = this.Upgrade;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // A missing key gives null from the Hashtable, and so does a value of another type
            // through "as". RefreshUI would then throw on its first access.
            this._totemInfo = hash["TotemInfo"] as TotemInfo;
            RefreshUI();
        }

        /// <summary>
        /// This registration pairs with the removal of the same handler and channel in OnDestroy.
        /// </summary>
        public override void InitEventListener()
        {
            MessageManager.Instance.AddListener(DataEventHandler, "Adventure");
        }

        public override void OnDestroy()
        {
            MessageManager.Instance.RemoveListener(DataEventHandler, "Adventure");
            base.OnDestroy();
        }
        void DataEventHandler(string key, Hashtable hash)
        {
            if (key == "ChangeTotemPet")
            {
                this.RefreshUI();
            }
        }

        void RefreshUI()
        {
            // Uses the integer value of GridType, so a value of 2 gives "5.9_11_2".
            this._totemIcon.spriteName = "5.9_11_" + (int)this._totemInfo.GridType;
            this._label_totemName.text = this._totemInfo.TotemName;
            this._label_totemLevel.text = string.Format("{0}级", this._totemInfo.CurLevel);
            this._curBonusDes.text = AdventureUtil.GetAttriBonusDes(this._totemInfo);
            // The current bonus uses CurLevel and CurRank. The next bonus uses CurLevel + 1 at the
            // same rank. Both read only the BonusAttriType attribute.
            this._label_curBonusValue.text = this._totemInfo.GetBonusAttri(this._totemInfo.CurLevel, this._totemInfo.CurRank)
                .GetAttri(this._totemInfo.BonusAttriType).ToString();
            this._label_nextBonus.text = this._totemInfo.GetBonusAttri(this._totemInfo.CurLevel + 1, this._totemInfo.CurRank)
                .GetAttri(this._totemInfo.BonusAttriType).ToString();
            // Rank-up material and cost are looked up by CurRank, level-up ones by CurLevel. A
            // totem at level 5 shows TotemLevelUpCostInfo[5]. Upgrade checks these same values.
            if (this._totemInfo.IsRankLevel)
            {
                this._label_upgradeDes.text = "雕像突破";
                this._label_matNum.text = User.Me.CurHero.ItemInfoList[_totemInfo.RankUpItem].ToString();
                this._matIcon.spriteName = AdventureUtil.GetTotemMatSpriteName(this._totemInfo.RankUpItem);
                this._label_costMatNum.text = TotemManager.Instance.TotemRankUpCostInfo[(int)this._totemInfo.CurRank].ToString();
            }
            else
            {
                this._label_upgradeDes.text = "雕像升级";
                this._label_matNum.text = User.Me.CurHero.ItemInfoList[_totemInfo.LevelUpItem].ToString();
                this._matIcon.spriteName = AdventureUtil.GetTotemMatSpriteName(this._totemInfo.LevelUpItem);
                this._label_costMatNum.text = TotemManager.Instance.TotemLevelUpCostInfo[(int)this._totemInfo.CurLevel].ToString();

            }
            this._totemPet1.SetTotemInfo(_totemInfo, 1);
            this._totemPet2.SetTotemInfo(_totemInfo, 2);
            this._totemPet3.SetTotemInfo(_totemInfo, 3);
        }

        /// <summary>
        /// Compares owned material with the same cost tables the labels show. It calls RankUp or
        /// LevelUp and redraws only when the checks pass, and shows a short message otherwise.
        /// </summary>
        void Upgrade(GameObject btn)
        {
            if (this._totemInfo.IsRankLevel)
            {
                if ((int)User.Me.CurHero.ItemInfoList[_totemInfo.RankUpItem] >= TotemManager.Instance.TotemRankUpCostInfo[(int)this._totemInfo.CurRank])
                {
                    _totemInfo.RankUp();
                    this.RefreshUI();
                }
                else
                {
                    MessageHelper.ShowShortMessage("突破材料不足");
                }

            }
            else
            {
                if ((int)User.Me.CurHero.ItemInfoList[_totemInfo.LevelUpItem] >= TotemManager.Instance.TotemLevelUpCostInfo[(int)this._totemInfo.CurLevel])
                {
                    // This check runs only after the material check, so with too little material
                    // the material message is the one shown. A hero at level 10 blocks a totem
                    // that is already at level 10.
                    if ((int)this._totemInfo.CurLevel >= (int)User.Me.CurHero.CurLevel)
                    {
                        //人物等级不足
                        MessageHelper.ShowShortMessage("雕像等级不能超过人物等级");
                    }
                    else
                    {
                        _totemInfo.LevelUp();
                        this.RefreshUI();
                    }
                }
                else
                {
                    MessageHelper.ShowShortMessage("升级材料不足");
                }
            }
        }

        /// <summary>
        /// Closes the popup and then casts "RefreshCachedEvents" so that other "Adventure"
        /// listeners can react.
        /// </summary>
        void Close(GameObject btn)
        {
            MMUIManager.Instance.CloseWindow("TotemPopup");
            MessageManager.Instance.CastEvent("Adventure", "RefreshCachedEvents");
        }
    }
}
