using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// One stage of the big map, built from a StageData row. Its normal waves hold MinMonNum to
    /// MaxMonNum monsters of the types MonId1 and MonId2 at MonLevel; a stage with a nonzero BossId
    /// is a boss stage, whose boss fight drops the stage's genius fragment and metal.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    [Hotfix(HotfixFlag.Stateless)]
    public class StageInfo
    {
        public int ID { get; private set; }
        public string Name { get; private set; }
        public int SceneID { get; private set; }
        public int MinMonNum { get; private set; }
        public int MaxMonNum { get; private set; }
        public int MonId1 { get; private set; }
        public int MonId2 { get; private set; }
        public int BossId { get; private set; }
        public int MonLevel { get; private set; }
        public int EDropLevel { get; private set; }
        public int BossDropMetalNum { get; private set; }
        public int BossDropGeniusId { get; private set; }
        public float BossDropGeniusChance { get; private set; }
        /// <summary>Offline experience per minute spent on this stage.</summary>
        public int ExpPerMin { get; private set; }
        /// <summary>Offline gold per minute spent on this stage.</summary>
        public int GoldPerMin { get; private set; }
        public string BossIconName { get; private set; }
        public float ClearGoldBonus { get; private set; }
        public float ClearExpBonus { get; private set; }
        public int RecomPower { get; private set; }
        public int DropRewardID1 { get; set; }
        public int DropRewardID2 { get; set; }
        public int DropRewardID3 { get; set; }

        /// <summary>
        /// Offline equipment drops per minute, by colour.
        /// </summary>
        public Dictionary<EquipColor, float> EquipDropNumDic { get; set; }

        public bool IsBossStage
        {
            get { return BossId != 0; }
        }

        public StageInfo(StageData data)
        {
            ID = data.ID;
            Name = data.Name;
            SceneID = data.SceneID;
            MinMonNum = data.MinMonNum;
            MaxMonNum = data.MaxMonNum;
            MonId1 = data.MonId1;
            MonId2 = data.MonId2;
            BossId = data.BossId;
            MonLevel = data.MonLevel;
            EDropLevel = data.EDropLevel;
            BossDropMetalNum = data.BossDropMetalNum;
            BossDropGeniusId = data.BossDropGeniusId;
            BossDropGeniusChance = data.BossDropGeniusChance;
            ExpPerMin = data.ExpPerMin;
            GoldPerMin = data.GoldPerMin;
            BossIconName = data.BossIconName;
            ClearGoldBonus = data.ClearGoldBonus;
            ClearExpBonus = data.ClearExpBonus;
            RecomPower = data.RecomPower;
            DropRewardID1 = data.DropRewardID1;
            DropRewardID2 = data.DropRewardID2;
            DropRewardID3 = data.DropRewardID3;
            EquipDropNumDic = ParseEquipDropNum(data.EquipDropNum);
        }

        /// <summary>
        /// "Purple:0.5#Gold:0.1" gives {Purple: 0.5, Gold: 0.1}; empty parts are skipped.
        /// </summary>
        private static Dictionary<EquipColor, float> ParseEquipDropNum(string text)
        {
            Dictionary<EquipColor, float> dic = new Dictionary<EquipColor, float>();
            if (string.IsNullOrEmpty(text))
            {
                return dic;
            }
            foreach (string part in text.Split('#'))
            {
                if (string.IsNullOrEmpty(part.Trim()))
                {
                    continue;
                }
                string[] pair = part.Split(':');
                EquipColor color = (EquipColor)Enum.Parse(typeof(EquipColor), pair[0].Trim());
                dic[color] = float.Parse(pair[1].Trim(), System.Globalization.CultureInfo.InvariantCulture);
            }
            return dic;
        }

        /// <summary>
        /// One normal wave: MinMonNum to MaxMonNum monsters (both included), fresh copies at
        /// MonLevel. With a second type each type appears at least once when the wave has two or
        /// more monsters.
        /// </summary>
        public List<MonsterInfo> GetSomeMonsters()
        {
            List<MonsterInfo> list = new List<MonsterInfo>();
            int total = UnityEngine.Random.Range(MinMonNum, Mathf.Max(MinMonNum, MaxMonNum) + 1);
            MonsterInfo first = Singleton<MonsterManager>.Instance.MonsterList.Find(m => m.ID == MonId1);
            MonsterInfo second = Singleton<MonsterManager>.Instance.MonsterList.Find(m => m.ID == MonId2);
            int firstNum = total;
            if (second != null && total > 1)
            {
                firstNum = UnityEngine.Random.Range(1, total);
            }
            for (int i = 0; i < total; i++)
            {
                MonsterInfo template = i < firstNum ? first : second;
                MonsterInfo monster = template.GetCopy();
                monster.SetLevel(MonLevel);
                list.Add(monster);
            }
            return list;
        }

        /// <summary>
        /// The stage boss at MonLevel, as a one-entry list; empty on a stage without a boss.
        /// </summary>
        public List<MonsterInfo> GetBoss()
        {
            List<MonsterInfo> list = new List<MonsterInfo>();
            if (!IsBossStage)
            {
                return list;
            }
            MonsterInfo boss = Singleton<MonsterManager>.Instance.GetMonsterCopyByID(BossId);
            boss.SetLevel(MonLevel);
            list.Add(boss);
            return list;
        }

        /// <summary>
        /// Rolls the stage's genius fragment at BossDropGeniusChance (0 to 1). A real clear
        /// (bossIsKilled) drops it only on a boss stage, where a boss was beaten; a sweep rolls
        /// for any stage with a fragment. Returns a copy of the genius, or null.
        /// </summary>
        public GeniusInfo TryGetBossDropGeniusFrag(bool bossIsKilled)
        {
            if (BossDropGeniusId <= 0 || (bossIsKilled && !IsBossStage))
            {
                return null;
            }
            if (UnityEngine.Random.Range(0f, 1f) >= BossDropGeniusChance)
            {
                return null;
            }
            GeniusInfo genius = Singleton<GeniusManager>.Instance.GetGeniusInfoById(BossDropGeniusId);
            return genius == null ? null : genius.GetCopy();
        }
    }
}
