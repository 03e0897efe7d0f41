/*
 * Builds a task record from a serializable upgrade-task row. The constructor copies the plain
 * fields, turns the three enum fields from their names into values, and then passes DataString to
 * the base class to set up its data keys. Received state follows completion. GetData asks
 * TaskDataHelper to refresh this task's value.
 */
#region Using Directives

using System;
using XLua;
using CodeStage.AntiCheat.ObscuredTypes;

#endregion

namespace IxdeZo.Data
{
    public class UpgradeTaskInfo : BaseTaskInfo
    {
        #region Public Fields

        public int Level;

        #endregion

        public UpgradeTaskInfo(UpgradeTaskData data)
        {
            Level = data.Level;
            ID = data.ID;
            Para2 = data.Para2;
            // Enum.Parse is case-sensitive and throws ArgumentException when the string names no
            // member of the enum, so a bad row fails while it is being built.
            TaskTypeKey = (TaskType)Enum.Parse(typeof(TaskType), data.TaskTypeKey);
            TaskDataType = (DataSource)Enum.Parse(typeof(DataSource), data.TaskDataType);
            TargetValue = data.TargetValue;
            TaskName = data.TaskName;
            DataString = data.DataString;
            TheDataGetType = (DataGetType)Enum.Parse(typeof(DataGetType), data.DataGetType);
            TaskJumpKey = data.TaskJumpKey;
            //根据返回数据类型初始化数据字段
            GetdataKeystring(data.DataString);
        }

        /// <summary>
        /// An upgrade task counts as received as soon as it is completed.
        /// </summary>
        public override bool IsReceived
        {
            get { return IsCompleted; }
        }

        /// <summary>
        /// The refresh works from this task alone; value and key are not read.
        /// </summary>
        public override void GetData(object value,string key)
        {
            TaskDataHelper.SetRefreshTaskValue(this);
        }

        
    }

    [Serializable]
    public class UpgradeTaskData
    {
        public int Level;
        public int ID;
        public int Para2;
        public string TaskDataType;
        public int TargetValue;
        public string TaskName;
        public string DataString;
        public string DataGetType;
        public string TaskJumpKey;
        public string TaskTypeKey;
    }
}
