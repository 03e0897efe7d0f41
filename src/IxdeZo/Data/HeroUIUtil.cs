using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// Texts and sprite names the windows show for a hero's class, title and frame.
    /// </summary>
    public static class HeroUIUtil
    {
        /// <summary>
        /// Frames exist for upgrade levels 0 to this.
        /// </summary>
        private const int MaxFrameLevel = 6;

        /// <summary>
        /// The class's name.
        /// </summary>
        public static string GetHeroTypeDes(HeroType type)
        {
            switch (type)
            {
                case HeroType.Knight:
                    return "骑士";
                case HeroType.Warrior:
                    return "战士";
                case HeroType.Archer:
                    return "射手";
                case HeroType.Mage:
                    return "法师";
                default:
                    return type.ToString();
            }
        }

        /// <summary>
        /// The class's name before any upgrade, its upgrade title (UpgradeHeroTypeData) after.
        /// </summary>
        public static string GetHeroTypeDes(HeroType type, int upgradeLevel)
        {
            if (upgradeLevel <= 0)
            {
                return GetHeroTypeDes(type);
            }
            return Singleton<UpgradeManager>.Instance.GetHeroNickName(type, upgradeLevel);
        }

        /// <summary>
        /// The head frame for an upgrade level: "headFrame_0" ... "headFrame_6".
        /// </summary>
        public static string GetHeadFrameSpriteName(int upgradeLevel)
        {
            return "headFrame_" + Mathf.Clamp(upgradeLevel, 0, MaxFrameLevel);
        }

        /// <summary>
        /// The class's head icon: "head_1" (Knight) ... "head_4" (Mage).
        /// </summary>
        public static string GetHeroHeadIconName(HeroType type)
        {
            return "head_" + (int)type;
        }

        public static string GetHeroHeadIconName(HeroInfo hero)
        {
            return GetHeroHeadIconName(hero.HeroType);
        }

        /// <summary>
        /// Which class an item is made for.
        /// </summary>
        public static string GetMatchTypeDes(MatchedHeroType type)
        {
            switch (type)
            {
                case MatchedHeroType.Knight:
                    return "骑士专属";
                case MatchedHeroType.Warrior:
                    return "战士专属";
                case MatchedHeroType.Archer:
                    return "射手专属";
                case MatchedHeroType.Mage:
                    return "法师专属";
                default:
                    return "通用";
            }
        }
    }
}
