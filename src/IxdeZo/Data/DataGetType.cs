namespace IxdeZo.Data
{
    /// <summary>
    /// How a task's counter takes a new value: counts a time, adds an amount, or takes the value as it stands.
    /// </summary>
    public enum DataGetType
    {
        AddTimes,
        AddValue,
        RefreshValue,
    }
}
