/*
 * Shows the result of a finished PVP match: the player's current rank and a win or lose title with
 * a matching sound. LoadContent finds the child widgets, OnInitialize wires the quit button, and
 * OnWindowOpen fills the window from the hashtable passed in. Each key is optional, and a missing
 * key leaves that part as it was on the last open.
 */
using UnityEngine;
using System.Collections;
using FensaVel.UI;
using IxdeZo.UI;

namespace IxdeZo.Data
{
    public class PvpResultPopup : MMUIBaseWindow
    {
        UILabel label_currentRank;
        GameObject btn_quit;
        UISprite title;
        Transform sound;


        topRankData thisRankData;
        bool isWin;
        public override void LoadContent()
        {
            label_currentRank = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_currentRank");
            btn_quit = MMUIHelper.FindDeepChild(gameObject, "btn_quit").gameObject;
            title = MMUIHelper.FindDeepChild<UISprite>(gameObject, "title");
            sound = MMUIHelper.FindDeepChild(gameObject, "sound");
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_quit).onClick = ClosePage;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            // Only the rank label depends on topRankData; the title and sound are driven
            // separately by isWin.
            if (hash.ContainsKey("topRankData"))
            {
                thisRankData = (topRankData)hash["topRankData"];
                label_currentRank.text = thisRankData.CurrentRank.ToString();
            }

            if (hash.ContainsKey("isWin"))
            {  
                // Going through ToString lets the value arrive either as a bool or as a
                // "True"/"False" string; any other text makes bool.Parse throw a FormatException.
                isWin = bool.Parse(hash["isWin"].ToString());            
                // A win and a loss each set their own title sprite and play their own AudioSource
                // under the "sound" child.
                if (isWin)
                {
                    title.spriteName = "5.5_biaoti_2";
                    MMUIHelper.FindDeepChild<AudioSource>(sound.gameObject,"winS").Play();
                }
                else
                {
                    title.spriteName = "5.5_biaoti_3";
                    MMUIHelper.FindDeepChild<AudioSource>(sound.gameObject, "loseS").Play();
                }
            }
        }

        public void ClosePage(GameObject btn)
        {
            Singleton<MMUIManager>.Instance.CloseWindow("PvpResultPopup");
        }
    }
}
