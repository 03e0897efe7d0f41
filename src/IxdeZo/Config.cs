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
            if (heroDic == null)
            {
                heroDic = new Dictionary<HeroType, Hero>();
                foreach (Hero row in Heroes)
                {
                    heroDic[row.HeroType] = row;
                }
            }
            Hero hero;
            heroDic.TryGetValue(heroType, out hero);
            return hero;
        }

        public RoleEffect GetRoleEffect(RoleBehaviourFxEnum fxEnum)
        {
            if (roleEffectDic == null)
            {
                roleEffectDic = new Dictionary<RoleBehaviourFxEnum, RoleEffect>();
                foreach (RoleEffect row in RoleEffects)
                {
                    roleEffectDic[row.FxEnum] = row;
                }
            }
            RoleEffect effect;
            roleEffectDic.TryGetValue(fxEnum, out effect);
            return effect;
        }

        public SkillBehaviorData GetSkillBehaviorData(RoleSkillEffect skillEffect)
        {
            if (skillBehaviorDic == null)
            {
                skillBehaviorDic = new Dictionary<RoleSkillEffect, SkillBehaviorData>();
                foreach (SkillBehaviorData row in SkillBehaviors)
                {
                    skillBehaviorDic[row.SkillEffect] = row;
                }
            }
            SkillBehaviorData data;
            skillBehaviorDic.TryGetValue(skillEffect, out data);
            return data;
        }
    }
}
