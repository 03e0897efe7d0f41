using System.Collections.Generic;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The monster table: one MonsterInfo template per MonsterData row, the attribute rows by
    /// level, and the model sets a stage's normal monsters are drawn from (melee and shooting,
    /// one set per model family).
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    [Hotfix(HotfixFlag.Stateless)]
    public class MonsterManager : Singleton<MonsterManager>
    {
        /// <summary>
        /// Monsters whose ShootRange is above this fight from a distance; the rest are melee.
        /// </summary>
        private const float MeleeShootRange = 2f;

        public List<MonsterInfo> MonsterList { get; set; }

        /// <summary>Model sets of the melee normal monsters, one per model family (RoleID).</summary>
        public List<string[]> MeleeGroup { get; set; }

        /// <summary>Model sets of the shooting normal monsters, one per model family (RoleID).</summary>
        public List<string[]> ShootGroup { get; set; }

        private SortedDictionary<int, MonsterAttriData> attriDic = new SortedDictionary<int, MonsterAttriData>();

        public MonsterManager()
        {
            MonsterList = new List<MonsterInfo>();
            MeleeGroup = new List<string[]>();
            ShootGroup = new List<string[]>();
        }

        /// <summary>
        /// Monster skills and geniuses must be loaded first: the templates copy their skills.
        /// </summary>
        [SingletonData("Init", new string[] { "IxdeZo.Data.MonsterSkillManager.InitLocalData", "IxdeZo.Data.GeniusManager.InitLocalData" })]
        public override void InitLocalData()
        {
            MonsterList.Clear();
            attriDic.Clear();
            MeleeGroup.Clear();
            ShootGroup.Clear();
            MonoSingleton<LocalData>.Instance.MonsterAttriDataList.ForEach(delegate (MonsterAttriData attri)
            {
                attriDic[attri.ID] = attri;
            });
            SortedDictionary<int, List<string>> melee = new SortedDictionary<int, List<string>>();
            SortedDictionary<int, List<string>> shoot = new SortedDictionary<int, List<string>>();
            MonoSingleton<LocalData>.Instance.MonsterDataList.ForEach(delegate (MonsterData mData)
            {
                MonsterInfo info = new MonsterInfo(mData);
                MonsterList.Add(info);
                if (mData.IsBoss || string.IsNullOrEmpty(mData.ModelName))
                {
                    return;
                }
                SortedDictionary<int, List<string>> groups = IsShooter(info) ? shoot : melee;
                if (!groups.ContainsKey(mData.RoleID))
                {
                    groups.Add(mData.RoleID, new List<string>());
                }
                if (!groups[mData.RoleID].Contains(mData.ModelName))
                {
                    groups[mData.RoleID].Add(mData.ModelName);
                }
            });
            foreach (List<string> names in melee.Values)
            {
                MeleeGroup.Add(names.ToArray());
            }
            foreach (List<string> names in shoot.Values)
            {
                ShootGroup.Add(names.ToArray());
            }
        }

        public bool IsShooter(MonsterInfo monster)
        {
            return monster.ShootRange > MeleeShootRange;
        }

        /// <summary>
        /// The attribute row of a level: the row with that ID, else the highest row below it, else
        /// the lowest row; null when the table is empty.
        /// </summary>
        public MonsterAttriData GetAttriData(int level)
        {
            MonsterAttriData result = null;
            foreach (KeyValuePair<int, MonsterAttriData> pair in attriDic)
            {
                if (result == null || pair.Key <= level)
                {
                    result = pair.Value;
                }
                if (pair.Key >= level)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// The model set of the current stage's scene, so that every wave of one map shows the
        /// same family of monsters.
        /// </summary>
        public int GetGroupIndex()
        {
            StageInfo stage = Singleton<StageManager>.Instance.CurrentStage;
            if (stage == null)
            {
                return 0;
            }
            return System.Math.Max(0, stage.SceneID - 1);
        }

        /// <summary>
        /// A copy of the monster at the current stage's monster level (level 1 before a stage is
        /// set); null for an unknown id. Callers that need another level set it afterwards.
        /// </summary>
        public MonsterInfo GetMonsterCopyByID(int monsterId)
        {
            MonsterInfo template = MonsterList.Find(m => m.ID == monsterId);
            if (template == null)
            {
                return null;
            }
            MonsterInfo copy = template.GetCopy();
            StageInfo stage = Singleton<StageManager>.Instance.CurrentStage;
            copy.SetLevel(stage != null ? stage.MonLevel : 1);
            return copy;
        }

        /// <summary>
        /// A copy of the monster at the monster level of the current secret-realm layer; outside a
        /// secret run the same as GetMonsterCopyByID.
        /// </summary>
        public MonsterInfo GetSecretMonsterCopyByID(int monsterId)
        {
            MonsterInfo copy = GetMonsterCopyByID(monsterId);
            TeamSecretInfo secret = Singleton<SecretStageManager>.Instance.CurrentSecretInfo;
            if (copy == null || secret == null)
            {
                return copy;
            }
            SecretStageData layer = MonoSingleton<LocalData>.Instance.SecretStageDataList.Find(t => t.ID == secret.ID && t.LayerID == secret.CurrentLayer);
            if (layer != null)
            {
                copy.SetLevel(layer.MonsterLevel);
            }
            return copy;
        }
    }
}
