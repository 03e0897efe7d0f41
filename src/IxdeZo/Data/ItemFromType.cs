namespace IxdeZo.Data
{
    /// <summary>
    /// Where an item drops: from common stage bosses, or from the boss of dungeon FromDungeonId.
    /// </summary>
    public enum ItemFromType
    {
        InCommonStage,
        InDungeonStage,
    }
}
