namespace IxdeZo.Data
{
    /// <summary>
    /// The side a role's data fights for: the player's hero, a monster (bosses and PvP opponents included) or an invading ghost.
    /// </summary>
    public enum RoleTypeEnum
    {
        Hero,
        Monster,
        Ghost,
    }
}
