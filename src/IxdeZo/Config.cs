using System.Collections.Generic;
using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo
{
    /// <summary>
    /// The combat config: the asset Resources/Config/Config, whose lists hold the hero, role effect
    /// and skill behaviour rows (Config.Rows.cs). Each lookup gives the row with that key, or null.
    /// </summary>
    public partial class Config : ScriptableObject
    {
        private const string AssetPath = "Config/Config";
        private static Config _instance;

        public List<Hero> Heroes = new List<Hero>();
        public List<RoleEffect> RoleEffects = new List<RoleEffect>();
        public List<SkillBehaviorData> SkillBehaviors = new List<SkillBehaviorData>();

        private Dictionary<HeroType, Hero> heroDic;
        private Dictionary<RoleBehaviourFxEnum, RoleEffect> roleEffectDic;
        private Dictionary<RoleSkillEffect, SkillBehaviorData> skillBehaviorDic;

        public static Config Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = Resources.Load<Config>(AssetPath);
                    if (_instance == null)
                    {
                        Debug.LogError("Config: no asset at Resources/" + AssetPath);
                        _instance = CreateInstance<Config>();
                    }
                }
                return _instance;
            }
        }

        public Hero GetHeroConfig(HeroType heroType)
        {
            return Lookup(ref heroDic, Heroes, row => row.HeroType, heroType);
        }

        public RoleEffect GetRoleEffect(RoleBehaviourFxEnum fxEnum)
        {
            return Lookup(ref roleEffectDic, RoleEffects, row => row.FxEnum, fxEnum);
        }

        public SkillBehaviorData GetSkillBehaviorData(RoleSkillEffect skillEffect)
        {
            return Lookup(ref skillBehaviorDic, SkillBehaviors, row => row.SkillEffect, skillEffect);
        }

        /// <summary>
        /// The row with that key; the dictionary is built from the rows on first use.
        /// </summary>
        private static V Lookup<K, V>(ref Dictionary<K, V> dic, List<V> rows, System.Func<V, K> keyOf, K key)
        {
            if (dic == null)
            {
                dic = new Dictionary<K, V>();
                foreach (V row in rows)
                {
                    dic[keyOf(row)] = row;
                }
            }
            V value;
            dic.TryGetValue(key, out value);
            return value;
        }
    }
}
