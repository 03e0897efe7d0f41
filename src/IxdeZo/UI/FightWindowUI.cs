using System.Collections;
using IxdeZo.Data;
using IxdeZo.Stage;
using IxdeZo.Utils;
using FensaVel.Guider;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    /// <summary>
    /// The battle HUD: the current stage and its kills toward the boss (StageManager), the boss
    /// button, and the button of a first-clear stage chest waiting to be opened. A lost boss fight
    /// turns auto-challenge off, so the player challenges again by hand (StageShell.StartBossFight).
    /// Opening it starts the heroes' fight AI, which StageShell.Start leaves stopped, once the
    /// first-run Welcome guide is done (the stage's own guides, from the first kill on, would
    /// otherwise take over the Welcome guide's button).
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    [Hotfix(HotfixFlag.Stateless)]
    public class FightWindowUI : MMUIBaseWindow
    {
        /// <summary>Normal-monster kills that bring the stage boss (StageManager.DataEventHandler).</summary>
        const int KillsForBoss = 10;

        UILabel label_stage;

        GameObject btn_boss;

        // Shown while magic cards (secret stage drops) wait to be flipped.
        GameObject btn_magicCard;

        // Shown while a stage's first-clear chest waits to be opened (GeniusChestPopup).
        GameObject btn_stageChest;

        // 注册
        public void Register(string type)
        {
            Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
        }

        public void EventHandler(string key, Hashtable hash)
        {
            if (key == "NormalMonsterKill" || key == "StageClear" || key == "StageFail" || key == "Reborn_hero"
                || key == "PrepareForBoss" || key == "CreateBoss" || key == "SwitchSceneOnHeroDead" || key == "SwitchSceneOnStageClear")
            {
                Refresh();
            }
            if (key == "GetMagicCard" || key == "ReceiveMagicCard")
            {
                RefreshMagicCard();
            }
            if (key == "GetNewStageChest" || key == "UseStageChest")
            {
                RefreshStageChest();
            }
        }

        public override void LoadContent()
        {
            base.LoadContent();

            label_stage = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_stage");
            btn_boss = MMUIHelper.FindDeepChild(gameObject, "btn_boss").gameObject;
            btn_magicCard = MMUIHelper.FindDeepChild(gameObject, "btn_magicCard").gameObject;
            btn_stageChest = MMUIHelper.FindDeepChild(gameObject, "btn_stageChest").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();

            Register("Stage");
            Register("Data");

            UIEventListener.Get(btn_boss).onClick = OnBossClick;
            UIEventListener.Get(btn_magicCard).onClick = delegate (GameObject go)
            {
                Singleton<MagicCardManager>.Instance.UseNewMagicCard();
            };
            UIEventListener.Get(btn_stageChest).onClick = delegate (GameObject go)
            {
                RewardHelper.ShowStageChest(Singleton<EDStageChestManager>.Instance.CurrentStageChestInfo[0]);
            };
        }

        public override void OnDestroy()
        {
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Stage");
            Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
            base.OnDestroy();
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            if (Singleton<StageShell>.Instance.IsStart)
            {
                // The scene's object runs the wait, as the fight goes on behind the other pages.
                MonoSingleton<FakeOutter>.Instance.StartCoroutine(StartHeroAIAfterWelcome());
            }
            Refresh();
        }

        IEnumerator StartHeroAIAfterWelcome()
        {
            FirstOpenGuider welcome = Singleton<GuiderManager>.Instance.FOGuiderList.Find(g => g.Tag == GuiderTag.Welcome);
            while (welcome != null && !welcome.IsFinished)
            {
                yield return null;
            }
            if (Singleton<StageShell>.Instance.IsStart)
            {
                Singleton<StageShell>.Instance.StartHeroAI();
            }
        }

        void Refresh()
        {
            StageManager stage = Singleton<StageManager>.Instance;
            if (stage.CurrentStage == null || !gameObject.activeSelf)
            {
                return;
            }
            StageShell shell = Singleton<StageShell>.Instance;
            string progress;
            if (shell.m_FightingBoss || shell.m_PendingBoss)
            {
                progress = "挑战首领中";
            }
            else
            {
                progress = Mathf.Min(stage.mKilledInStage, KillsForBoss) + "/" + KillsForBoss;
            }
            label_stage.text = stage.CurrentStage.Name + "  " + progress;
            // The button stands in for auto-challenge while it is off (after a lost boss fight).
            btn_boss.SetActive(!stage.isAutoChallenge && !shell.m_FightingBoss && !shell.m_PendingBoss);
            RefreshMagicCard();
            RefreshStageChest();
        }

        void RefreshStageChest()
        {
            btn_stageChest.SetActive(Singleton<EDStageChestManager>.Instance.CurrentStageChestInfo.Count > 0);
        }

        void RefreshMagicCard()
        {
            btn_magicCard.SetActive(Singleton<MagicCardManager>.Instance.CurrentMagicCardList.Count > 0);
        }

        void OnBossClick(GameObject go)
        {
            if (!Singleton<StageShell>.Instance.GetChallengeAvailable())
            {
                return;
            }
            Singleton<StageShell>.Instance.StartBossFight();
            Refresh();
        }
    }
}
