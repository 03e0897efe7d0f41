using System.Collections.Generic;
using IxdeZo.Data;

/// <summary>
/// The guild task table GuildTaskManager draws the daily guild tasks from.
/// </summary>
public partial class LocalData
{
    public List<GuildTaskData> GuildTaskDataList = new List<GuildTaskData>();
}
