/*
 * Each opening reads the title and an OfflineBonusInfo from the hash. It clears the equipment
 * grid, then fills the time, gold, experience and equipment-count labels. Up to MaxEquipShown
 * equipment icons are placed in rows of five, while the count label gives the full number. If
 * there is no bonus, every label except the title is blanked and no icons are made.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// Shows what OfflineBonusManager granted for the time away (or for a fast fight): the
    /// "Title" and the OfflineBonusInfo under "BonusData" that its openers pass (the refresh after
    /// a resume, the announcement on login, the fast fight). The rewards are already granted; the
    /// button only closes it.
    /// </summary>
    public class OfflineBonusPopupUI : MMUIBaseWindow
    {
        [SerializeField]
        private GameObject equipItem;

        /// <summary>At most this many equipment icons; the rest is only counted.</summary>
        private const int MaxEquipShown = 10;

        private UILabel label_title;
        private UILabel label_time;
        private UILabel label_gold;
        private UILabel label_exp;
        private UILabel label_equip;
        private Transform equipGrid;
        private GameObject btn_ok;

        public override void LoadContent()
        {
            base.LoadContent();
            label_title = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_title");
            label_time = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_time");
            label_gold = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_gold");
            label_exp = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_exp");
            label_equip = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_equip");
            equipGrid = MMUIHelper.FindDeepChild(gameObject, "equipGrid");
            btn_ok = MMUIHelper.FindDeepChild(gameObject, "btn_ok").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_ok).onClick = delegate (GameObject go)
            {
                Singleton<MMUIManager>.Instance.CloseWindow("OfflineBonusPopup");
            };
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // A null hash is tolerated and gives an empty title.
            label_title.text = hash != null && hash.ContainsKey("Title") ? hash["Title"].ToString() : string.Empty;
            // Hashtable's indexer returns null for a missing key, so a missing "BonusData" also
            // ends in the empty case.
            OfflineBonusInfo bonus = hash != null ? hash["BonusData"] as OfflineBonusInfo : null;
            // The grid is cleared before the null check, so an empty bonus leaves no icons from an
            // earlier opening.
            MMUIHelper.DestroyAllChildren(equipGrid);
            if (bonus == null)
            {
                label_time.text = label_gold.text = label_exp.text = label_equip.text = string.Empty;
                return;
            }
            label_time.text = MMUIHelper.BuildString("离线时间：", bonus.hour, "小时", bonus.min, "分钟");
            label_gold.text = MMUIHelper.BuildString("银币 +", bonus.Gold);
            label_exp.text = MMUIHelper.BuildString("经验 +", bonus.Exp);
            // Counts every piece, even past the ten icons shown; with 14 pieces it reads x14 under
            // ten icons.
            label_equip.text = MMUIHelper.BuildString("装备 x", bonus.EquipList.Count);
            for (int i = 0; i < bonus.EquipList.Count && i < MaxEquipShown; i++)
            {
                GameObject go = (GameObject)Instantiate(equipItem);
                go.transform.parent = equipGrid;
                go.transform.localScale = Vector3.one;
                // Two rows of five spaced 110 apart and centred on x 0. Index 0 sits at (-220, 0),
                // 4 at (220, 0), 5 at (-220, -110) and 9 at (220, -110).
                go.transform.localPosition = new Vector3((i % 5) * 110 - 220, -(i / 5) * 110, 0);
                // Each piece is wrapped as an Equip reward so the shared reward cell can draw it.
                go.GetComponent<IRewardSet>().SetThisRewardInfo(new CommonRewardData(CommonRewardType.Equip, bonus.EquipList[i]));
            }
        }
    }
}
