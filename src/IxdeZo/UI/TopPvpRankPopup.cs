/*
 * Popup that celebrates a new best PVP rank. On open it reads topRankData, plays the win sound,
 * and shows the old best rank and the diamond reward. It also animates the current-rank number
 * from the old rank to the new one. One second later an Invoke reveals the rank-change label,
 * after the 0.8-second scroll has finished.
 */
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class TopPvpRankPopup : MMUIBaseWindow
    {
        UILabel label_topRank;
        UILabel label_currentRank;
        GameObject label_change;
        UILabel label_changeRank;
        UILabel label_rewardDiamond;

        GameObject btn_quit;

        Transform sound;
        topRankData thisTopRankData;

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_quit).onClick = ClosePage;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // Hidden on every open, so a label revealed on the previous open does not show before
            // the delayed reveal.
            label_change.gameObject.SetActive(false);

            // If the key is absent, RefreshUI uses whatever thisTopRankData already holds.
            if (hash.ContainsKey("topRankData"))
            {
                thisTopRankData = (topRankData)hash["topRankData"];
            }

            MMUIHelper.FindDeepChild<AudioSource>(sound.gameObject, "winS").Play();

                RefreshUI();
        }

        public override void LoadContent()
        {
            label_topRank = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_topRank");
            label_currentRank = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_currentRank");
            label_change = MMUIHelper.FindDeepChild(gameObject, "label_change").gameObject;
            label_changeRank = MMUIHelper.FindDeepChild<UILabel>(label_change, "label_changeRank"); 
            label_rewardDiamond = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_rewardDiamond"); 
            btn_quit = MMUIHelper.FindDeepChild(gameObject, "btn_quit").gameObject;
            sound = MMUIHelper.FindDeepChild(gameObject, "sound");

        }

        public void ClosePage(GameObject btn)
        {
            Singleton<MMUIManager>.Instance.CloseWindow("TopPvpRankPopup");
        }

        /// <summary>
        /// Called by name through Invoke, so renaming it breaks the delayed reveal. With a
        /// RankDelta of 5 the label reads "5 )".
        /// </summary>
        public void ShowChangeLabel()
        {
            label_changeRank.text =  thisTopRankData.RankDelta.ToString() + " )";
            label_change.gameObject.SetActive(true);
        }
        
        public void RefreshUI()
        {
            label_topRank.text = thisTopRankData.OldRank.ToString();
            // ScrollNumber counts from OldRank to CurrentRank with a duration argument of 0.8. For
            // example, going from 120 to 85 animates the number down to 85.
            label_currentRank.GetComponent<ScrollNumber>().ScrollTo((float)thisTopRankData.OldRank, (float)thisTopRankData.CurrentRank, 0.8F);
            label_rewardDiamond.text = thisTopRankData.RewardDiamond.ToString();
            // Invoke delays by 1.0 seconds, so the change label appears after the scroll has
            // ended.
            Invoke("ShowChangeLabel", 1.0F);
          
        }
    }

}
