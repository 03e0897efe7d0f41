/*
 * Converts serialized unlock data into runtime form, turning the ModuleName string into a
 * ModuleEnum. GuiderManager keys its unlock table by that enum and compares UnlockStage with the
 * highest stage. Enum.Parse throws if the name is not a ModuleEnum member.
 */
using System;

namespace FensaVel.Guider
{
    [Serializable]
    public class ModuleUnlockData
    {
        public int Id;

        public string ModuleName;

        public int UnlockStage;

        public int StartGuiderStage;

        public string GuiderText;
    }

    public class ModuleUnlockInfo
    {
        public int Id;

        public ModuleEnum ModuleName;

        public int UnlockStage;

        public int StartGuiderStage;

        public string GuiderText;

        public ModuleUnlockInfo(ModuleUnlockData data)
        {
            this.Id = data.Id;
            this.UnlockStage = data.UnlockStage;
            this.StartGuiderStage = data.StartGuiderStage;
            this.ModuleName = (ModuleEnum)Enum.Parse(typeof(ModuleEnum), data.ModuleName);
            this.GuiderText = data.GuiderText;
        }
    }
}
