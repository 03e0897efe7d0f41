namespace IxdeZo.Data
{
    /// <summary>
    /// What a fighting unit on the map is: the player's hero, an ally hero or an avatar (ghost) copy.
    /// </summary>
    public enum RoleType
    {
        Player,
        Hero,
        Avatar,
    }
}
