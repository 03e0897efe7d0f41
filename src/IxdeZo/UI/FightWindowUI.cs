using System.Collections;
using IxdeZo.Data;
using IxdeZo.Stage;
using IxdeZo.Utils;
using FensaVel.UI;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    /// <summary>
    /// The battle HUD: the current stage and its kills toward the boss (StageManager), and the boss
    /// button. A lost boss fight turns auto-challenge off, so the player challenges again by hand
    /// (StageShell.StartBossFight). Opening it starts the heroes' fight AI, which StageShell.Start
    /// leaves stopped.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    [Hotfix(HotfixFlag.Stateless)]
    public class FightWindowUI : MMUIBaseWindow
    {
        /// <summary>Normal-monster kills that bring the stage boss (StageManager.DataEventHandler).</summary>
        const int KillsForBoss = 10;

        UILabel label_stage;

        GameObject btn_boss;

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
        }

        public override void LoadContent()
        {
            base.LoadContent();

            label_stage = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_stage");
            btn_boss = MMUIHelper.FindDeepChild(gameObject, "btn_boss").gameObject;
        }

        public override void OnInitialize()
        {
            base.OnInitialize();

            Register("Stage");
            Register("Data");

            UIEventListener.Get(btn_boss).onClick = OnBossClick;
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);
            if (Singleton<StageShell>.Instance.IsStart)
            {
                Singleton<StageShell>.Instance.StartHeroAI();
            }
            Refresh();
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
