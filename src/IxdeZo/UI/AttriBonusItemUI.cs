/*
 * Draws one attribute bonus row of an artifact. The owner calls SetAttriData with the artifact and
 * a row id, which stores both and redraws. RefreshUI builds the text of every attribute in that
 * id's set and shows the required level. It then picks a state icon in priority order: doubled,
 * activated, activatable, locked.
 */
using IxdeZo.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    public class AttriBonusItemUI : MonoBehaviour
    {
        UILabel label_needValue;

        UILabel label_attriDetail;

        UISprite activateState;

        GameObject lockSprite;

        ArtifactInfo thisArtifactInfo;

        int attriId;

        void Awake()
        {
            LoadContent();
        }

        private void LoadContent()
        {
            label_needValue = this.gameObject.FindDeepChild<UILabel>("label_needValue");
            label_attriDetail = this.gameObject.FindDeepChild<UILabel>("label_attriDetail");
            activateState = this.gameObject.FindDeepChild<UISprite>("activeState");
            lockSprite = this.gameObject.FindDeepChild("lock").gameObject;
        }

        public void SetAttriData(ArtifactInfo artiInfo, int id)
        {
            this.thisArtifactInfo = artiInfo;
            this.attriId = id;
            RefreshUI();
        }

        private void RefreshUI()
        {
            // ArtifactAttriNeedData, ArtifactAttriData, DoubledAttriList and ActivateAttriList are
            // all indexed by attriId, so each needs an entry for the row's id.
            int needLevel = this.thisArtifactInfo.ArtifactAttriNeedData[attriId];
            Dictionary<SLAttri, float> attriDic = this.thisArtifactInfo.ArtifactAttriData[attriId].AttriDic;
            StringBuilder sb1 = new StringBuilder();
            foreach (var item in attriDic)
            {
                // A doubled row shows twice the stored value, so a stored 10 displays as 20.
                float tp = thisArtifactInfo.DoubledAttriList[attriId] ? item.Value*2 : item.Value;
                sb1.Append(AttributeUIUtil.GetSLAttriString(item.Key));
                sb1.Append("+");
                // Attack speed is formatted as a percentage (0.15 shows "15%"). Every other
                // attribute is rounded to a whole number (12.6 shows "13").
                if (item.Key == SLAttri.AttackSpeed)
                {
                    sb1.Append(string.Format("{0:0%}", tp));
                }
                else
                {
                    sb1.Append(tp.ToString("0"));
                }
                sb1.Append(" ");
                
            }
            string sb2 = sb1.ToString();
            // Drops the trailing space added after the last entry. An empty AttriDic would give a
            // length of -1, which makes Substring throw, so the set must hold at least one
            // attribute.
            label_attriDetail.text = sb2.Substring(0, sb2.Length - 1);
            // Color and visibility are reset on every refresh, because the same row is reused as
            // the owner switches artifacts and earlier state would otherwise carry over.
            label_attriDetail.color = Color.white;
            label_needValue.text = needLevel.ToString();

            activateState.gameObject.SetActive(true);
            lockSprite.SetActive(false);
            // A doubled row wins over an activated one. For an activated row, the sprite also
            // depends on whether the whole artifact IsDouble.
            if (thisArtifactInfo.DoubledAttriList[attriId])
            {
                activateState.spriteName = "shenqi_3_3";
            }
            else if (thisArtifactInfo.ActivateAttriList[attriId])
            {
                if (thisArtifactInfo.IsDouble)
                {
                    activateState.spriteName = "shenqi_3_4"; 
                }
                else
                {
                    activateState.spriteName = "shenqi_3_1";
                }
                
            }
            else
            {
                // Rows that are not activated are greyed out.
                label_attriDetail.color = new Color(0.5f, 0.5f, 0.5f, 1);
                // The row shows as activatable once the count GetReachedRefineNum returns for
                // needLevel reaches twice the row id; row 3, for example, needs 6. Below that, the
                // state icon is hidden and the lock is shown.
                if (EquipRefineManager.Instance.GetReachedRefineNum(needLevel) >= attriId * 2)
                {
                    activateState.spriteName = "shenqi_3_2";
                }
                else
                {
                    activateState.gameObject.SetActive(false);
                    lockSprite.SetActive(true);
                }
            }
        }
    }
}
