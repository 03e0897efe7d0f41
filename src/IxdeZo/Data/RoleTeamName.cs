// The two sides of a fight; team buffs belong to one of them.
namespace IxdeZo.Data
{
    public enum RoleTeamName
    {
        EnemyTeam,
        PlayerTeam,
    }
}
