/*
 * Shows another player's ghost with a button to attack it, or the outcome of an invasion fight.
 * The choice depends on a "Result" entry in the open hash and on InvadeDataManager's current
 * ghost. LoadContent finds the labels and buttons by child name, OnInitialize wires the two
 * buttons, and OnWindowOpen picks and fills one of the two modes on every opening. The fight
 * button closes the popup, then asks StageShell to start the ghost fight only when a challenge is
 * available.
 */
using UnityEngine;
using System.Collections;
using IxdeZo.Data;
using FensaVel.UI;

namespace IxdeZo.UI
{
    /// <summary>
    /// Another player's ghost met on the map (opened by StageShell.OnGhostHeroClick): who he is,
    /// and a button to attack him. Opened with "Result" (InvadeResultInfo) it shows how the last
    /// invasion fight ended and the hero's invasion score.
    /// </summary>
    public class InvadeInfoPopupUI : MMUIBaseWindow
    {
        UILabel label_title;
        UILabel label_name;
        UILabel label_level;
        UILabel label_heroType;
        UILabel label_power;
        UILabel label_result;
        UILabel label_myScore;
        GameObject btn_fight;
        GameObject btn_close;

        public override void LoadContent()
        {
            base.LoadContent();
            label_title = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_title");
            label_name = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_name");
            label_level = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_level");
            label_heroType = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_heroType");
            label_power = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_power");
            label_result = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_result");
            label_myScore = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_myScore");
            btn_fight = MMUIHelper.FindDeepChild(gameObject, "btn_fight").gameObject;
            btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_fight).onClick = Fight;
            UIEventListener.Get(btn_close).onClick = delegate
            {
                MMUIManager.Instance.CloseWindow("InvadeInfoPopup");
            };
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            // A "Result" value that is not an InvadeResultInfo becomes null through the cast. The
            // popup then falls into attack mode if a ghost is set.
            InvadeResultInfo result = hash.ContainsKey("Result") ? hash["Result"] as InvadeResultInfo : null;
            InvadeHeroInfo enemy = Singleton<InvadeDataManager>.Instance.CurInvadeHeroInfo;
            // Attack mode needs both no result and a current ghost. A passed result always wins,
            // even when a ghost is set.
            bool canFight = result == null && enemy != null;
            btn_fight.SetActive(canFight);
            if (canFight)
            {
                label_title.text = "入侵";
                label_name.text = Singleton<InvadeDataManager>.Instance.CurInvadeUserName;
                label_level.text = "Lv." + enemy.CurLevel;
                label_heroType.text = HeroUIUtil.GetHeroTypeDes(enemy.HeroType, enemy.TotalLevel);
                label_power.text = MMUIHelper.BuildString("战力 ", (int)enemy.TotalPower);
                label_result.text = "击败他的幻影可以获得入侵积分";
            }
            else
            {
                label_title.text = "入侵结果";
                // Blanks the enemy fields so no text from an earlier attack-mode opening stays on
                // screen.
                label_name.text = label_level.text = label_heroType.text = label_power.text = "";
                if (result != null)
                {
                    // Two flags give four outcomes: IsDefend picks the defence or invasion
                    // wording, and IsSuccess picks success or failure.
                    string outcome = result.IsDefend ? (result.IsSuccess ? "防守成功" : "防守失败") : (result.IsSuccess ? "入侵成功" : "入侵失败");
                    // A plus sign is added only when DeltaScore is not negative. For example, 15
                    // shows "+15" and 0 shows "+0", while -8 shows "-8" because the number carries
                    // its own minus.
                    label_result.text = MMUIHelper.BuildString(outcome, "  积分", result.DeltaScore >= 0 ? "+" : "", result.DeltaScore);
                }
                else
                {
                    // Reached when there is neither a result nor a current ghost.
                    label_result.text = "幻影已经离开";
                }
            }
            // Takes the score from the passed result, or else from the manager's LastResult. If
            // both are null, the score line is blank.
            InvadeResultInfo last = result ?? Singleton<InvadeDataManager>.Instance.LastResult;
            label_myScore.text = last != null ? MMUIHelper.BuildString("我的入侵积分 ", last.MyScore) : "";
        }

        private void Fight(GameObject btn)
        {
            // The window closes before the check, so it closes even when no challenge is available
            // and no fight starts.
            MMUIManager.Instance.CloseWindow("InvadeInfoPopup");
            if (IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance.GetChallengeAvailable())
            {
                IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance.StartFightGhostEnemey();
            }
        }
    }
}
