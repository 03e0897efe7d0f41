using IxdeZo.Data;
using UnityEngine;

namespace IxdeZo.Role
{
    /// <summary>
    /// A role of the player's side: the player's own hero, a team mate (friend hero) or a ghost of
    /// another player's hero walking the map. The main hero is the one the camera and the stage
    /// follow; the others follow it.
    /// </summary>
    public class Hero : RoleCpt
    {
        public const int PlayerTeamID = 0;

        public override int TeamID
        {
            get { return PlayerTeamID; }
        }

        public bool IsMainHero { get; set; }
        public bool IsFriendHero { get; set; }
        public bool IsGhostHero { get; set; }

        /// <summary>The player who owns this hero (shown over friend and ghost heroes).</summary>
        public string OwnerName { get; set; }

        /// <summary>Speed factor of the run animation, from the hero's Config row.</summary>
        public float RunAnimationSpeedMutilplier
        {
            get
            {
                HeroInfo hero = RoleData != null ? RoleData.Mydata as HeroInfo : null;
                if (hero == null)
                {
                    return 1f;
                }
                Config.Hero config = Config.Instance.GetHeroConfig(hero.HeroType);
                return config != null ? config.RunAnimationSpeedMutilplier : 1f;
            }
        }

        public void SetMainHero()
        {
            IsMainHero = true;
        }

        public void SetFollowHero()
        {
            IsMainHero = false;
        }

        /// <summary>Clears the flags a pooled hero object kept from its last use.</summary>
        public void ResetHero()
        {
            IsMainHero = false;
            IsFriendHero = false;
            IsGhostHero = false;
            OwnerName = string.Empty;
        }
    }
}
