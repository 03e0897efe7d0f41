using System.Collections.Generic;
using IxdeZo.Fashion;
using IxdeZo.Role;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// The fashion catalogue, and what hero models wear (FashionCptData for FashionCpt).
    /// </summary>
    [Hotfix(HotfixFlag.Stateless), LuaCallCSharp(GenFlag.No)]
    public class FashionManager : Singleton<FashionManager>
    {
        public List<FashionInfo> FashionInfoList { get; private set; }

        public FashionManager()
        {
            FashionInfoList = new List<FashionInfo>();
        }

        [SingletonData("Init", new string[] { })]
        public override void InitLocalData()
        {
            FashionInfoList.Clear();
            foreach (FashionData row in MonoSingleton<LocalData>.Instance.FashionDataList)
            {
                FashionInfoList.Add(new FashionInfo(row));
            }
        }

        /// <summary>
        /// The catalogue piece of this id, or null.
        /// </summary>
        public FashionInfo GetFashionById(int id)
        {
            return FashionInfoList.Find(t => t.FasionId == id);
        }

        /// <summary>
        /// The piece of this reward id made for the current hero's class (any piece of the reward id
        /// when none is), or null.
        /// </summary>
        public FashionInfo GetFashionByRewardId(int rewardId)
        {
            FashionInfo info = FashionInfoList.Find(t => t.RewardId == rewardId && t.MatchCurHero);
            return info ?? FashionInfoList.Find(t => t.RewardId == rewardId);
        }

        /// <summary>
        /// A random piece of this slot for the current hero's class, or null.
        /// </summary>
        public FashionInfo GetRandomFashionInfo(FashionPos pos)
        {
            List<FashionInfo> list = FashionInfoList.FindAll(t => t.FaPosition == pos && t.MatchCurHero);
            if (list.Count == 0)
            {
                return null;
            }
            return list[UnityEngine.Random.Range(0, list.Count)];
        }

        /// <summary>
        /// What the hero wears: the body of its upgrade level and its worn pieces.
        /// </summary>
        public FashionCptData GetFashionCptData(HeroInfo hero)
        {
            FashionCptData result = new FashionCptData();
            result.bodyID = hero.UpgradeLevel;
            foreach (KeyValuePair<FashionPos, FashionInfo> worn in hero.BodyFashionList)
            {
                if (worn.Value != null)
                {
                    result.SetPosId(worn.Key, worn.Value.PosId);
                }
            }
            return result;
        }

        /// <summary>
        /// What the hero would wear with the piece tried on in its slot.
        /// </summary>
        public FashionCptData GetFashionCptData(HeroInfo hero, FashionInfo tryOn)
        {
            FashionCptData result = GetFashionCptData(hero);
            if (tryOn != null)
            {
                result.SetPosId(tryOn.FaPosition, tryOn.PosId);
            }
            return result;
        }

        /// <summary>
        /// What a guild boss wears: its table gives the look id of each slot.
        /// </summary>
        public FashionCptData GetFashionCptData(GuildBossInfo boss)
        {
            FashionCptData result = new FashionCptData();
            foreach (KeyValuePair<FashionPos, int> slot in boss.FashionData)
            {
                result.SetPosId(slot.Key, slot.Value);
            }
            return result;
        }

        /// <summary>
        /// Dresses the model as the current hero.
        /// </summary>
        public void RefreshRoleFashion(FashionCpt cpt)
        {
            if (cpt != null)
            {
                cpt.SetFashion(GetFashionCptData(User.Me.CurHero), 0);
            }
        }

        /// <summary>
        /// Dresses the player's own hero in the stage as the current hero.
        /// </summary>
        public void RefreshMyselfRoleFashion()
        {
            RoleCpt me = Singleton<RoleManager>.Instance.MyHero();
            if (me != null)
            {
                RefreshRoleFashion(me.GetComponent<FashionCpt>());
            }
        }
    }
}
