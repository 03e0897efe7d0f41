/*
 * Serializable row for one task that opens on OpenDay. It carries up to three rewards, each given
 * as a type, id and count, plus a target value and a task type key.
 */
using System;

namespace IxdeZo.Data
{
    [Serializable]
    public class HappySevenData
    {
        public int Id;
        public string TaskName;
        public string TaskDescribe;
        public int OpenDay;
        public string RewardType1;
        public int RewardId1;
        public int RewardNum1;
        public string RewardType2;
        public int RewardId2;
        public int RewardNum2;
        public string RewardType3;
        public int RewardId3;
        public int RewardNum3; 
        public int TargetValue;
        public string TaskTypeKey;
        public int Para2;
        public string DataString;
        public string DataGetType;
    }
}
