using System.Collections.Generic;
using System;
using ProtoBuf;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.Data;

namespace IxdeZo.Data
{
    /// <summary>
    /// One row of the guild quest table; GuildTaskInfo turns it into a runtime quest.
    /// </summary>
    [Serializable]
    public class GuildTaskData
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public int ID;
        /// <summary>
        /// 任务名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 开放等级
        /// </summary>
        public int Level;

        /// <summary>
        /// 任务描述
        /// </summary>
        public string Des;

        /// <summary>
        /// 任务需要达成的目标值
        /// </summary>
        public int TargetValue;

        /// <summary>
        /// 玩家收到的第一个奖励类型(1金币 2钻石 3物品)
        /// </summary>
        public string RewardType1;

        /// <summary>
        /// 玩家收到的第一个奖励物品id
        /// </summary>
        public int RewardId1;

        /// <summary>
        /// 玩家收到的第一个奖励物品数量
        /// </summary>
        public int RewardNum1;

        /// <summary>
        /// 玩家收到的第二个奖励类型(1金币 2钻石 3物品)
        /// </summary>
        public string RewardType2;

        /// <summary>
        /// 玩家收到的第二个奖励物品id
        /// </summary>
        public int RewardId2;

        /// <summary>
        /// 玩家收到的第二个奖励物品数量
        /// </summary>
        public int RewardNum2;

        /// <summary>
        /// 生成任务玩随机读取的概率
        /// </summary>
        public int Weight;

        /// <summary>
        /// 任务跳转
        /// </summary>
        public string TaskJumpKey;

        /// <summary>
        /// 任务类型key
        /// </summary>
        public string TaskTypeKey;

        /// <summary>
        /// 数据string
        /// </summary>
        public string DataString;

        /// <summary>
        /// 参数2
        /// </summary>
        public int Para2;

        /// <summary>
        /// 从事件获取数据还是直接从服务器读取数据
        /// </summary>
        public string TheDataGetType;
    }

    public class GuildTaskInfo : BaseTaskInfo
    {
        /// <summary>
        /// 根据数据构造任务结构
        /// </summary>
        /// <param name="data"></param>
        public GuildTaskInfo(GuildTaskData data)
        {
            ID              = data.ID;
            TaskName        = data.Name;
            Level           = data.Level;
            TargetValue     = data.TargetValue;

            TaskDescribe    = data.Des;

            RewardList      = new List<CommonRewardData>();
            // Each reward type string must name a CommonRewardType member exactly; Enum.Parse
            // throws on null, empty or unknown text, so one bad table row aborts building the
            // whole quest. Both rewards are always added, so RewardList always holds two entries.
            RewardList.Add(RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType1), data.RewardId1, data.RewardNum1));
            RewardList.Add(RewardHelper.GetCommonReward((CommonRewardType)Enum.Parse(typeof(CommonRewardType), data.RewardType2), data.RewardId2, data.RewardNum2));

            Weight          = data.Weight;

            TaskJumpKey     = data.TaskJumpKey;
            // TaskTypeKey and TheDataGetType are parsed the same way, so they must also match
            // GuildTaskType and DataGetType member names or the constructor throws.
            TheTaskType     = (GuildTaskType)Enum.Parse(typeof(GuildTaskType), data.TaskTypeKey);

            Para2           = data.Para2;

            TheDataGetType  = (DataGetType)Enum.Parse(typeof(DataGetType), data.TheDataGetType);

            // This runs last, after the other fields are set, and takes the raw DataString from
            // the table row.
            GetdataKeystring(data.DataString);
        }

        /// <summary>
        /// 开放等级
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 权重值
        /// </summary>
        public int Weight { get; set; }

        /// <summary>
        /// 任务来源
        /// </summary>
        public override string TaskSource
        {
            get { return "帮会任务"; }
        }

        /// <summary>
        /// 帮会任务类型
        /// </summary>
        public GuildTaskType TheTaskType { get; set; }
        
        /// <summary>
        /// 获取数据的方法
        /// </summary>
        /// <param name="value"></param>
        /// <param name="key"></param>
        public override void GetData(object value, string key)
        {
            // The manager is asked to refresh this quest's progress first, so the IsCompleted
            // check below sees the updated value; the value and key arguments are not used here.
            Singleton<GuildTaskManager>.Instance.GetTaskData(this);
            
            if (IsCompleted)
            {
                // The event fires on every call while the quest stays completed, not only on the
                // first time it becomes completed, so listeners must handle repeats.
                Singleton<MessageManager>.Instance.CastEvent("Data", "SetGuildTaskValue");
            }
        }
        
        /// <summary>
        /// 获得副本 
        /// </summary>
        /// <returns></returns>
        public GuildTaskInfo GetCopy()
        {
            // This is a shallow copy: RewardList and any other reference fields are shared with
            // the source, so adding to or removing from the copy's list also changes the original.
            return (GuildTaskInfo)MemberwiseClone();
        }

        /// <summary>
        /// 获取存储数据
        /// </summary>
        /// <returns></returns>
        public GuildTaskSaveData GetSaveData()
        {
            // Only the ID is saved; progress and rewards are rebuilt from the table row, and
            // shared counters live in GuildTaskCommonSaveData.
            return new GuildTaskSaveData()
            {
                ID  = ID,
            };
        }
    }

    /// <summary>
    /// Counters shared across guild quests, kept apart from the per-quest saved ID.
    /// </summary>
    public class GuildTaskCommonSaveData
    {
        /// <summary>
        /// 杀怪
        /// </summary>
        public int monsterKillNum;

        /// <summary>
        /// 公会Boss挑战记录
        /// </summary>
        public int guildBossChallengeTimes;

        /// <summary>
        /// 蓝色天才装备召唤次数
        /// </summary>
        public int blueGeniusTimes;

        /// <summary>
        /// 紫色天才装备召唤次数
        /// </summary>
        public int purpleGeniusTimes;

        /// <summary>
        /// 金色天才装备召唤次数
        /// </summary>
        public int goldGeniusTimes;

        /// <summary>
        /// 快速战斗次数
        /// </summary>
        public int fastFightTimes;

        /// <summary>
        /// 熔炼次数
        /// </summary>
        public int meltenTimes;
    }

    public class GuildTaskSaveData
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public int ID;
    } 
}
