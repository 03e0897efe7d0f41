/*
 * Drives one row of a world-boss kill reward list. Awake finds the row's child widgets and
 * subscribes to the "Data" channel. InitializeMailColumn then fills the row from one
 * WorldBossData, the claim flags in WorldBossManager.BossKillPrizeRecordList and an availability
 * flag. The claim button grants the row's rewards, sets that level's flag, saves and broadcasts a
 * refresh. The flag list is shared state indexed by LevelID - 1, read when drawing and written
 * when claiming, so InitializeMailColumn must run before any click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Data;
using Pathfinding.Serialization.JsonFx;
using UnityEngine;

namespace IxdeZo.UI
{
    [XLua.LuaCallCSharp]
    [XLua.Hotfix]
    public class WorldBossKillRewardColumnUI : MonoBehaviour
    {
        #region 界面层级结构
        GameObject TitleLabel;
        GameObject AlreadyRec;
        GameObject RecieveButton;

        UILabel progressLabel;
        UILabel rewardLabel1;
        UILabel rewardLabel2;
        UISprite rewardIcon1;
        UISprite rewardIcon2;
        UISprite bossIcon;
        #endregion

        MailData thisMailData = new MailData();
        /// <summary>
        /// Set by InitializeMailColumn and null before it; the click handler reads LevelID from it.
        /// </summary>
        WorldBossData thisBossData;
        /// <summary>
        /// Holds zero, one or two rewards and is replaced on each InitializeMailColumn call, so it
        /// always matches the last level drawn.
        /// </summary>
        List<CommonRewardData> worldBossRewardDataList = new List<CommonRewardData>();

        #region 消息注册
        public void Register(string type)
        {
            // Only "Data" is registered here, which is the channel OnDestroy unsubscribes.
            Singleton<MessageManager>.Instance.AddListener(this.EventHandler, type);
        }
        public void Obsolete()
        {
        }

        public void EventHandler(string key, Hashtable hash)
        {
        }
        #endregion

        void Awake()
        {
            TitleLabel = FensaVel.UI.MMUIHelper.FindDeepChild(this.gameObject, "TitleLabel").gameObject;
            AlreadyRec = FensaVel.UI.MMUIHelper.FindDeepChild(this.gameObject, "AlreadyRec").gameObject;
            bossIcon = FensaVel.UI.MMUIHelper.FindDeepChild(this.gameObject, "icon").gameObject.GetComponent<UISprite>();
            RecieveButton = FensaVel.UI.MMUIHelper.FindDeepChild(this.gameObject, "RecieveButton").gameObject;

            progressLabel = FensaVel.UI.MMUIHelper.FindDeepChild(this.gameObject, "progressLabel").gameObject.GetComponent<UILabel>();
            rewardLabel1 = FensaVel.UI.MMUIHelper.FindDeepChild(this.gameObject, "rewardLabel1").gameObject.GetComponent<UILabel>();
            rewardLabel2 = FensaVel.UI.MMUIHelper.FindDeepChild(this.gameObject, "rewardLabel2").gameObject.GetComponent<UILabel>();
            rewardIcon1 = FensaVel.UI.MMUIHelper.FindDeepChild(this.gameObject, "rewardicon1").gameObject.GetComponent<UISprite>();
            rewardIcon2 = FensaVel.UI.MMUIHelper.FindDeepChild(this.gameObject, "rewardicon2").gameObject.GetComponent<UISprite>();

            Register("Data");
            // Assigning with = replaces any handler already on the button rather than adding a
            // second one.
            UIEventListener.Get(RecieveButton).onClick = OnRecieveButtonClick;
        }

        void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(this.EventHandler, "Data");
        }

        private void OnRecieveButtonClick(GameObject button)
        {
            // The same list is shown in a popup, granted under the WorldBoss source and then
            // logged, in that order.
            RewardHelper.ShowCommonRewardPopup(worldBossRewardDataList, 0f, 0f);
            RewardHelper.GetReward(worldBossRewardDataList, RewardSourceType.WorldBoss);
            RewardHelper.RewardFigureOut("领取奖励", worldBossRewardDataList, IxviVexDataLog.ChangeType.GuildBossKill);

            // Marks index LevelID - 1 as claimed; a list shorter than LevelID is first padded with
            // unclaimed entries, matching how InitializeMailColumn reads a short list.
            while (Singleton<WorldBossManager>.Instance.BossKillPrizeRecordList.Count < thisBossData.LevelID)
                Singleton<WorldBossManager>.Instance.BossKillPrizeRecordList.Add(false);
            // After padding, index LevelID - 1 exists. For example, a list of length 1 with
            // LevelID 3 gains two false entries, then entry 2 becomes true.
            Singleton<WorldBossManager>.Instance.BossKillPrizeRecordList[thisBossData.LevelID - 1] = true;
            // Saving comes before the broadcast, so any "Data" listener that redraws rows reads
            // the updated claim flag.
            Singleton<WorldBossManager>.Instance.SaveWorldBossModuleCommonData();
            Singleton<MessageManager>.Instance.CastEvent("Data", "refreshWorldBossLoot");
        }

        public void InitializeMailColumn(WorldBossData thisData, bool isAvailable)
        {
            thisBossData = thisData;

            // 初始化图片
            if (thisData.LevelID <= 50)
            {
                // Levels 1–50 use WBOSS_1, 51–100 use WBOSS_2, and anything higher uses WBOSS_3.
                bossIcon.spriteName = "WBOSS_1";
            }
            else if (thisData.LevelID <= 100)
            {
                bossIcon.spriteName = "WBOSS_2";
            }
            else
            {
                bossIcon.spriteName = "WBOSS_3";
            }

            // 初始化需要领取的奖励数据
            List<CommonRewardData> rewardData = new List<CommonRewardData>();
            if (thisData.PrizeValue1 != 0)//判断奖励是否为0 为0的话不显示
            {
                // Enum.Parse reads the type by name and throws if PrizeType1 names no
                // CommonRewardType member. If only the second reward is non-zero, it ends up at
                // index 0.
                CommonRewardData data1 = new CommonRewardData((CommonRewardType)Enum.Parse(typeof(CommonRewardType), thisData.PrizeType1), thisData.PrizeID1, thisData.PrizeValue1);
                rewardData.Add(data1);
            }

            if (thisData.PrizeValue2 != 0)//判断奖励是否为0 为0的话不显示
            {
                CommonRewardData data2 = new CommonRewardData((CommonRewardType)Enum.Parse(typeof(CommonRewardType), thisData.PrizeType2), thisData.PrizeID2, thisData.PrizeValue2);
                rewardData.Add(data2);
            }
            worldBossRewardDataList = rewardData;


            // 初始化按钮
            RecieveButton.SetActive(false);
            // Each call first restores the claimable look and the enabled input, so a row drawn
            // earlier as locked does not keep that state.
            RecieveButton.GetComponent<UISprite>().spriteName = "4.1_button_1_2";
            RecieveButton.GetComponent<UIButton>().normalSprite = "4.1_button_1_2";
            FensaVel.UI.MMUIHelper.FindDeepChild(RecieveButton, "ButtonLabel").gameObject.GetComponent<UILabel>().text = "领取";
            RecieveButton.GetComponent<UIButton>().enabled = true;
            RecieveButton.GetComponent<BoxCollider>().enabled = true;

            // A list shorter than LevelID counts as unclaimed. The length test runs first so the
            // index is never read out of range.
            AlreadyRec.SetActive(false);
            if (Singleton<WorldBossManager>.Instance.BossKillPrizeRecordList.Count >= thisData.LevelID
                            && Singleton<WorldBossManager>.Instance.BossKillPrizeRecordList[thisData.LevelID - 1])
            {
                AlreadyRec.SetActive(true);
            }
            else
            {
                RecieveButton.SetActive(true);
            }

            // A level that is not yet reached overrides the claim state: the button is shown
            // greyed and unclickable, and AlreadyRec is hidden even if the flag is set.
            if (!isAvailable)
            {
                RecieveButton.SetActive(true);
                RecieveButton.GetComponent<UISprite>().spriteName = "4.1_button_1_1";
                RecieveButton.GetComponent<UIButton>().normalSprite = "4.1_button_1_1";
                FensaVel.UI.MMUIHelper.FindDeepChild(RecieveButton, "ButtonLabel").gameObject.GetComponent<UILabel>().text = "未达成";
                RecieveButton.GetComponent<BoxCollider>().enabled = false;
                RecieveButton.GetComponent<UIButton>().enabled = false;
                AlreadyRec.SetActive(false);
            }

            // 初始化文字
            TitleLabel.GetComponent<UILabel>().text = "全服玩家消灭" + thisBossData.LevelID % 50 + "级首领";
            // LevelID % 50 gives 51 → 1 and 75 → 25, but every multiple of 50 would give 0, so
            // those titles are rewritten to show 50.
            if (thisBossData.LevelID % 50 == 0)
            {
                TitleLabel.GetComponent<UILabel>().text = "全服玩家消灭50级首领";
            }
            // The progress text is BossID - 1 - BossType*50 + 50 over LevelID - BossType*50 + 50.
            // With BossType 2, BossID 55 and LevelID 60, that is 55-1-100+50 = 4 over 60-100+50 =
            // 10, so "4/10".
            progressLabel.text = (Singleton<WorldBossManager>.Instance.CurWorldBossData.BossID - 1 - Singleton<WorldBossManager>.Instance.CurWorldBossData.BossType * 50 + 50).ToString()
                + "/" + (thisBossData.LevelID - Singleton<WorldBossManager>.Instance.CurWorldBossData.BossType * 50 + 50).ToString();

            // rewardLabel1 is written only when the first reward is CourageEssence; otherwise it
            // keeps whatever text it had.
            if (worldBossRewardDataList.Count > 0 && worldBossRewardDataList[0].RewardType == CommonRewardType.CourageEssence)
            {
                rewardLabel1.text = worldBossRewardDataList[0].Value.ToString();
            }

            // Likewise, rewardLabel2 is set only when a second reward exists and is Gold.
            if (worldBossRewardDataList.Count > 1 && worldBossRewardDataList[1].RewardType == CommonRewardType.Gold)
            {
                rewardLabel2.text = worldBossRewardDataList[1].Value.ToString();
            }
        }
    }
}
