namespace IxdeZo.Role
{
    /// <summary>
    /// A role of the enemy side: a creep, a boss, a summoned role, or another player's hero met
    /// as an enemy (PvP, invasions). Coin and exp monsters drop their extra on every hit.
    /// </summary>
    public class Monster : RoleCpt
    {
        public const int EnemyTeamID = 1;

        public enum MonsterExtraFx
        {
            None,
            Coin,
            Exp,
        }

        public override int TeamID
        {
            get { return EnemyTeamID; }
        }

        public bool IsBoss { get; set; }

        /// <summary>The player behind this enemy (PvP opponent, invader), shown over bosses.</summary>
        public string OwnerName { get; set; }

        public MonsterExtraFx ExtraFx { get; set; }

        /// <summary>Clears the flags a pooled monster object kept from its last use.</summary>
        public void ResetMonster()
        {
            IsBoss = false;
            OwnerName = string.Empty;
            ExtraFx = MonsterExtraFx.None;
        }
    }
}
