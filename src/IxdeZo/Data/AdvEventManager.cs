using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// Random content of the adventure board's event grids: the question of a question grid and
    /// the outcome of a fight grid. Questions come from LocalData.AdvQuestionDataList.
    /// </summary>
    [Hotfix(HotfixFlag.Stateless), LuaCallCSharp(GenFlag.No)]
    public class AdvEventManager : Singleton<AdvEventManager>
    {
        public List<AdvQuestionInfo> AdvQuestionInfoList;

        public AdvEventManager()
        {
            AdvQuestionInfoList = new List<AdvQuestionInfo>();
        }

        [SingletonData("Init")]
        public override void InitLocalData()
        {
            AdvQuestionInfoList.Clear();
            MonoSingleton<LocalData>.Instance.AdvQuestionDataList.ForEach(delegate (AdvQuestionData data)
            {
                AdvQuestionInfoList.Add(new AdvQuestionInfo(data));
            });
        }

        /// <summary>
        /// A uniformly drawn question; null when the table is empty.
        /// </summary>
        public AdvQuestionInfo GetRandomQuestion()
        {
            if (AdvQuestionInfoList.Count == 0)
            {
                return null;
            }
            return AdvQuestionInfoList[Random.Range(0, AdvQuestionInfoList.Count)];
        }

        /// <summary>
        /// Rolls a mysterious opponent against the given fight power (callers pass the hero's
        /// TotalPower). The opponent's power is 70% to 130% of it, and the player wins with the
        /// chance power / (power + opPower), so a weaker opponent is beaten more often. winMonster
        /// (the paid auto-win) makes the player win for sure.
        /// </summary>
        public FightResult GetRandomFightResult(int monsterLv, bool winMonster = false)
        {
            int power = Mathf.Max(1, monsterLv);
            int opPower = Mathf.Max(1, (int)(power * Random.Range(0.7f, 1.3f)));
            bool isWin = winMonster || Random.Range(0f, 1f) < (float)power / (power + opPower);
            // The opponent's bar empties faster than the player's (rate 1) exactly when the player
            // wins; the closer the fight, the closer the rate is to 1.
            float opLoseRate = isWin ? Random.Range(1.2f, 2f) : Random.Range(0.5f, 0.85f);
            return new FightResult(isWin, opPower, opLoseRate);
        }
    }
}
