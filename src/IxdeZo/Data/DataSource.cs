namespace IxdeZo.Data
{
    /// <summary>
    /// The MessageManager channel a task's progress comes from (a task row's TaskDataType).
    /// </summary>
    public enum DataSource
    {
        Stage,
        Data,
        Adventure
    }
}
