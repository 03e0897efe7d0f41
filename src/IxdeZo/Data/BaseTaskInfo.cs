/*
 * Tracks one task's progress and reward state and turns incoming data events into progress.
 * GetdataKeystring fills dataKeyArray from a comma-separated key list. GetData accepts a (value,
 * key) event only when that key is in the list and DataString is non-null, then updates
 * CurrentValue according to TheDataGetType and raises EDTaskManager.Instance.NewFinishTask.
 * IsCompleted compares CurrentValue with TargetValue, ThisTaskCompleteType combines that with the
 * received flag, and CompareTo sorts by that state and then by ID. FinishTask grants the rewards,
 * marks the task received, logs the rewards and shows a popup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using XLua;

namespace IxdeZo.Data
{
    [LuaCallCSharp]
    public class BaseTaskInfo : IComparable<BaseTaskInfo>
    {
        public int ID { get; protected set; }
        /// <summary>
        /// Set by FinishTask or restored by subclass constructors from save data; once true,
        /// ThisTaskCompleteType reports Received whatever the progress is.
        /// </summary>
        protected bool isReceived = false;
        public DataSource TaskDataType;
        public string DataString;
        public DataGetType TheDataGetType;
        /// <summary>
        /// 任务来源
        /// </summary>
        protected string taskSource = "普通任务";
        public virtual string TaskSource
        {
            get
            {
                return taskSource;
            }

        }
        public virtual List<CommonRewardData> RewardList { get; protected set; }
        public virtual ObscuredInt TargetValue { get; protected set; }
        public ObscuredInt CurrentValue { get; protected set; }
        public virtual bool IsCompleted
        {
            get
            {
                // Completion means progress has reached the target. For example, with a target of
                // 5, a CurrentValue of 5 or 6 gives true and 4 gives false.
                return CurrentValue >= TargetValue ? true : false;
            }
        }
        public virtual bool IsReceived
        {
            get
            {
                return isReceived;
            }
        }
        public virtual string TaskName { get; protected set; }
        public virtual string TaskDescribe { get; protected set; }
        /// <summary>
        /// Used by the AddTimes branch of GetData, so each matching event counts as one.
        /// </summary>
        public virtual void RefreshData()
        {
            CurrentValue++;
        }
        public virtual void RefreshData(int value)
        {
            CurrentValue = value;
        }
        public virtual string TaskIconString { get; protected set; }
        public virtual string TaskJumpKey { get; protected set; }
        public virtual TaskType TaskTypeKey { get; protected set; }
        public virtual ObscuredInt Para2 { get; protected set; }
        public TaskCompleteType ThisTaskCompleteType
        {
            get
            {
                // Received is checked first, so a claimed task stays Received even though it still
                // meets its target.
                if (this.IsReceived)
                {
                    return TaskCompleteType.Received;
                }
                if (!IsReceived && this.IsCompleted)
                {
                    return TaskCompleteType.Complete;
                }
                else
                {
                    return TaskCompleteType.Uncomplete;
                }
            }

        }
        /// <summary>
        /// RewardList must be non-null. Every reward is granted before the task is marked received
        /// and logged.
        /// </summary>
        public virtual void FinishTask()
        {
            foreach (var item in RewardList)
            {
                RewardHelper.GetReward(item, RewardSourceType.Task);
            }
            isReceived = true;
            RewardHelper.RewardFigureOut("完成" + TaskSource, RewardList, IxviVexDataLog.ChangeType.FinishOtherTask);
            RewardHelper.ShowCommonRewardPopup(RewardList);
        }
        public virtual void GetData(object value, string key)
        {
            // An empty key and a null DataString both leave progress and the NewFinishTask flag
            // untouched.
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            if (DataString == null)
            {
                return;
            }
            if (dataKeyArray.Contains(key))
            {
                switch (TheDataGetType)
                {
                    case DataGetType.AddTimes:
                        RefreshData();
                        break;
                    case DataGetType.AddValue:
                        // AddValue takes either a boxed int or a boxed ObscuredInt. Only the
                        // runtime type name Int32 takes the plain unboxing path, and everything
                        // else is unboxed as ObscuredInt.
                        Type t = value.GetType();
                        if (t.Name == "Int32")
                        {
                            CurrentValue += (int)value;
                        }
                        else
                        {
                            CurrentValue += (int)(ObscuredInt)value;
                        }
                        break;
                    case DataGetType.RefreshValue:
                        // RefreshValue replaces progress with the event value, which must be a
                        // boxed int.
                        RefreshData((int)value);
                        break;
                    default:
                        break;
                }
                // The flag is raised for every matching key, including get types that fall through
                // to default.
                EDTaskManager.Instance.NewFinishTask = true;
            }else
            {
                return;
            }
        

        }

        public List<string> dataKeyArray = new List<string>();
        public virtual void GetdataKeystring(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            // Clearing first makes each call replace the key list rather than extend it. Parts are
            // not trimmed, so "a,b" gives ["a","b"] but "a, b" gives ["a"," b"], and the second
            // entry will not match the key "b".
            dataKeyArray.Clear();
            string[] strarr = key.Split(',');
            for (int i = 0; i < strarr.Length; i++)
            {
                dataKeyArray.Add(strarr[i]);
            }
        }
        public int CompareTo(BaseTaskInfo other)
        {
            // Tasks in the same state are ordered by ascending ID. Otherwise they are ordered by
            // the underlying order of the TaskCompleteType values.
            if (this.ThisTaskCompleteType == other.ThisTaskCompleteType)
            {
                return this.ID.CompareTo(other.ID);
            }
            else
            {
                return this.ThisTaskCompleteType.CompareTo(other.ThisTaskCompleteType);
            }
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        public virtual void SaveTaskData()
        {

        }
        /// <summary>
        /// 加载数据
        /// </summary>
        public virtual void LoadTaskData()
        {

        }
    }
}
