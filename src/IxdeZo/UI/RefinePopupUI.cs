/*
 * Refines the position of a worn piece given as "EquipInfo". CurRefine reads the current hero's
 * refine data for that piece's position on every access. RefreshUI compares the current attributes
 * with those of the next level and hides the cost and button at the top level. RefineOnce calls
 * Refine and, only if the level or rank changed, saves the data, casts the "Data" and "TotalPower"
 * events, and redraws. Closing reopens EquipDetailPopup for the same piece.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// Refines the position of a worn piece (EquipDetailPopup's refine button, key "EquipInfo"): its
    /// level and rank, each attribute now and at the next level, and the gold of one step. A step
    /// that cannot be paid is refused by the cost check; closing goes back to the piece's details.
    /// </summary>
    public class RefinePopupUI : MMUIBaseWindow
    {
        private GameObject btn_close;
        private GameObject btn_refine;
        private UILabel label_equipName;
        private UILabel label_level;
        private UILabel label_rank;
        private UILabel label_cost;
        private GameObject costObj;
        private GameObject label_max;
        private Transform attriList;

        [SerializeField]
        private GameObject attriPrefab;

        /// <summary>
        /// Set on each opening that carries "EquipInfo". The close handler passes it back to the
        /// detail popup.
        /// </summary>
        private EquipInfo thisEquipInfo;

        public override void LoadContent()
        {
            base.LoadContent();
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
            btn_refine = MMUIHelper.FindDeepChild(gameObject, "btn_refine").gameObject;
            label_equipName = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_equipName");
            label_level = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_level");
            label_rank = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_rank");
            costObj = MMUIHelper.FindDeepChild(gameObject, "cost").gameObject;
            label_cost = MMUIHelper.FindDeepChild<UILabel>(costObj, "label_cost");
            label_max = MMUIHelper.FindDeepChild(gameObject, "label_max").gameObject;
            attriList = MMUIHelper.FindDeepChild(gameObject, "attriList");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_close).onClick = delegate (GameObject go)
            {
                Singleton<MMUIManager>.Instance.CloseWindow("RefinePopup");
                Singleton<MMUIManager>.Instance.OpenWindow("EquipDetailPopup", MMUIHelper.Hash("FromWindow", "HeroDetail", "EquipInfo", thisEquipInfo));
            };
            UIEventListener.Get(btn_refine).onClick = RefineOnce;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            if (hash.ContainsKey("EquipInfo"))
            {
                thisEquipInfo = hash["EquipInfo"] as EquipInfo;
            }
            else
            {
                // Without "EquipInfo" the popup logs and skips RefreshUI, so thisEquipInfo keeps
                // any earlier value.
                Debug.LogError("必须指定精炼的装备");
                return;
            }
            RefreshUI();
        }

        private RefineInfo CurRefine
        {
            // Read fresh on each use from User.Me.CurHero. The data shown is therefore always that
            // of the current hero for this position.
            get { return User.Me.CurHero.PosRefineData[thisEquipInfo.EquipPosition]; }
        }

        private void RefineOnce(GameObject button)
        {
            // Level and rank are taken before Refine so a change can be detected afterwards.
            RefineInfo refine = CurRefine;
            int level = refine.CurLevel;
            int rank = refine.CurRank;
            refine.Refine();
            // If neither level nor rank changed, the step did nothing: there is no save, no event
            // and no redraw.
            if (refine.CurLevel == level && refine.CurRank == rank)
            {
                return;
            }
            User.Me.CurHero.SaveRefineData();
            Singleton<MessageManager>.Instance.CastEvent("Data", "Refine");
            Singleton<MessageManager>.Instance.CastEvent("TotalPower", "Refine");
            // Only a level rise shows a message. A step that moves only the rank, for example from
            // 2 to 3 at the same level, just redraws.
            if (refine.CurLevel > level)
            {
                MessageHelper.ShowShortMessage(MMUIHelper.BuildString("精炼成功 +", refine.CurLevel));
            }
            RefreshUI();
        }

        private void RefreshUI()
        {
            RefineInfo refine = CurRefine;
            EquipRefineManager manager = Singleton<EquipRefineManager>.Instance;
            // A null result means there is no next level, so the piece is at the top.
            RefineData next = manager.GetRefineData(thisEquipInfo.EquipPosition, refine.CurLevel + 1);

            label_equipName.text = MMUIHelper.BuildString(thisEquipInfo.Name, " ", EquipUIUtil.GetEquipPosString(thisEquipInfo));
            label_level.text = MMUIHelper.BuildString("+", refine.CurLevel);

            MMUIHelper.DestroyAllChildren(attriList);
            Dictionary<SLAttri, float> cur = refine.FinalAttribute.GetNonEmptyAttriList();
            // At the top level, after is the current list, so each row shows only today's value.
            Dictionary<SLAttri, float> after = next == null ? cur : manager.GetRefineAttribute(thisEquipInfo.EquipPosition, refine.CurLevel + 1).GetNonEmptyAttriList();
            int index = 0;
            foreach (KeyValuePair<SLAttri, float> pair in after)
            {
                float now;
                // For an attribute that first appears at the next level, TryGetValue leaves now at
                // 0, so its row starts from 0.
                cur.TryGetValue(pair.Key, out now);
                GameObject row = Instantiate(attriPrefab) as GameObject;
                row.transform.SetParent(attriList);
                row.transform.localScale = Vector3.one;
                // Rows run downwards 30 apart: index 0 at y 0, index 1 at -30, and so on.
                row.transform.localPosition = new Vector3(0, -30 * index++, 0);
                if (next == null)
                {
                    row.GetComponent<SLAttriRefineUI>().SetFullAttri(pair.Key, (int)now);
                }
                else
                {
                    // The casts drop the fraction, so 12.7 shows as 12.
                    row.GetComponent<SLAttriRefineUI>().SetSLAttri(pair.Key, (int)now, (int)pair.Value);
                }
            }

            if (next == null)
            {
                label_rank.text = string.Empty;
                costObj.SetActive(false);
                btn_refine.SetActive(false);
                label_max.SetActive(true);
            }
            else
            {
                // The current rank over the next level's RankNum, for example "进度 3/5".
                label_rank.text = MMUIHelper.BuildString("进度 ", refine.CurRank, "/", next.RankNum);
                costObj.SetActive(true);
                // The cost shown is the gold of one step toward the next level.
                label_cost.text = next.GoldCost.ToString();
                btn_refine.SetActive(true);
                label_max.SetActive(false);
            }
        }
    }
}
