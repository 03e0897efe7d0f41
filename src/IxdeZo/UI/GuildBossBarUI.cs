/*
 * Draws one guild boss row from a GuildBossSimpleData and controls its challenge button. Awake
 * finds the parts and wires the button, and InitBar fills them and keeps the data for the click.
 * The boss level and monster name come from the guild boss table row whose LevelID equals BossID.
 * A click runs a chain of checks against the guild's boss status and StageShell's fight flags,
 * then asks for confirmation in NormalMessagePopup. Only a yes stores the chosen boss and starts
 * the fight.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.Data;

namespace IxdeZo.UI
{
    /// <summary>
    /// One boss in the guild boss window: its name, level and head, the HP it has left this week,
    /// a defeated tag, and the challenge button that starts the fight after a confirmation.
    /// </summary>
    public class GuildBossBarUI : MonoBehaviour
    {
        private UISprite bossIcon;
        private UILabel bossName;
        private UILabel bossLevel;
        private UILabel hpLabel;
        private UISprite hpBar;
        private GameObject challengeBtn;
        private GameObject killedTag;

        /// <summary>
        /// Set by InitBar; clicks that come before it do nothing.
        /// </summary>
        private GuildBossSimpleData thisData;

        private void Awake()
        {
            LoadContent();
            UIEventListener.Get(challengeBtn).onClick = OnChallengeBtnClick;
        }

        private void LoadContent()
        {
            bossIcon = MMUIHelper.FindDeepChild(gameObject, "bossIcon").gameObject.GetComponent<UISprite>();
            bossName = MMUIHelper.FindDeepChild(gameObject, "bossName").gameObject.GetComponent<UILabel>();
            bossLevel = MMUIHelper.FindDeepChild(gameObject, "bossLevelLabel").gameObject.GetComponent<UILabel>();
            hpLabel = MMUIHelper.FindDeepChild(gameObject, "bossHPlabel").gameObject.GetComponent<UILabel>();
            hpBar = MMUIHelper.FindDeepChild(gameObject, "fillbar").gameObject.GetComponent<UISprite>();
            challengeBtn = MMUIHelper.FindDeepChild(gameObject, "btn_challenge").gameObject;
            killedTag = MMUIHelper.FindDeepChild(gameObject, "killTag").gameObject;
        }

        public void InitBar(GuildBossSimpleData data)
        {
            thisData = data;
            GuildBossInfo info = FindBossInfo(data.BossID);
            // The head sprite name is built from BossID even when no table row matches; in that
            // case the name and level keep their earlier text.
            bossIcon.spriteName = "GBOSS_" + data.BossID.ToString();
            if (info != null)
            {
                // The table row's BOSSID, not the slot's BossID, picks the monster whose ShowName
                // is shown.
                var monster = Singleton<MonsterManager>.Instance.MonsterList.Find(m => m.ID == info.BOSSID);
                bossName.text = monster != null ? monster.ShowName : string.Empty;
                bossLevel.text = "等级" + info.BOSSLevel.ToString();
            }

            // The share of HP left, to two decimals: 1234 of 5000 shows "24.68%".
            float ratio = data.totalHP > 0 ? Mathf.Clamp01(data.HPRemain / data.totalHP) : 0f;
            // A total HP of zero or less shows empty instead of dividing by it, and a defeated
            // boss shows 0% whatever HP is reported.
            if (data.IsDefeated)
            {
                ratio = 0f;
            }
            // Truncated to hundredths, not rounded: a ratio of 0.24689 gives 2468, which shows as
            // 24.68%.
            hpLabel.text = "剩余生命 " + ((int)(ratio * 10000) / 100f).ToString() + "%";
            hpBar.fillAmount = ratio;

            killedTag.SetActive(data.IsDefeated);
            challengeBtn.SetActive(!data.IsDefeated);
        }

        private static GuildBossInfo FindBossInfo(int bossId)
        {
            // PrepareLocalData runs before every search of AllGuildBossInfoList, both in InitBar
            // and on click.
            Singleton<GuildDataManager>.Instance.PrepareLocalData();
            return Singleton<GuildDataManager>.Instance.AllGuildBossInfoList.Find(t => t.LevelID == bossId);
        }

        /// <summary>
        /// The checks go from the day's chances to the fight state; the first failing one speaks.
        /// </summary>
        private void OnChallengeBtnClick(GameObject btn)
        {
            if (thisData == null)
            {
                return;
            }
            GuildBossStatusInfo bossInfo = Singleton<GuildDataManager>.Instance.MyCurrentGuildStatus.BossInfo;
            if (thisData.IsDefeated)
            {
                MessageHelper.ShowShortMessage("该首领已被击败！");
                return;
            }
            if (bossInfo.ChallengeChanceRemain <= 0)
            {
                MessageHelper.ShowShortMessage("今天的挑战次数已用尽，请等待刷新！");
                return;
            }
            if (!bossInfo.IsGuildBossFightAvailable)
            {
                MessageHelper.ShowShortMessage("帮会首领战暂不开放！");
                return;
            }
            var shell = IxdeZo.Utils.Singleton<IxdeZo.Stage.StageShell>.Instance;
            // A click is refused while a guild boss fight is running or pending in StageShell.
            if (shell.m_FightingGuildBoss || shell.m_PendingGuildBoss)
            {
                MessageHelper.ShowShortMessage("请先完成当前的挑战！");
                return;
            }
            // When this check fails, this method returns without a message of its own.
            if (!shell.GetChallengeAvailable())
            {
                return;
            }
            GuildBossInfo info = FindBossInfo(thisData.BossID);
            if (info == null)
            {
                return;
            }
            // Copied to a local so that the confirm callback starts the fight for this boss even
            // if InitBar later replaces thisData.
            int bossId = thisData.BossID;
            System.Action callbackYes = () =>
            {
                Singleton<GuildDataManager>.Instance.CurSelectGuildBoss = info;
                Singleton<GuildDataManager>.Instance.StartGuildBossFight(bossId);
            };
            Singleton<MMUIManager>.Instance.OpenWindow("NormalMessagePopup", MMUIHelper.Hash("content", "确认开始挑战？将消耗一次挑战次数", "action_yes", callbackYes));
        }
    }
}
