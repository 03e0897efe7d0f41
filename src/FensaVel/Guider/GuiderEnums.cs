using System;

namespace FensaVel.Guider
{
    /// <summary>
    /// Tags parsed from the guider config (Enum.Parse, case-sensitive).
    /// </summary>
    public enum GuiderTag
    {
        Welcome,
        Combo,
        Attribute,
        Skill,
        Refine,
        Upgrade,
        Artifact,
        BetterEquip,
    }

    public enum GuiderType
    {
        Soft,
        FirstOpen,
        EventTrigger,
    }

    /// <summary>
    /// Modules unlocked by stage progress; names must match ModuleUnlockData.ModuleName.
    /// </summary>
    public enum ModuleEnum
    {
        Adventure,
        Artifact,
        Attribute,
        FastFight,
        Genius,
        Guild,
        PVP,
        PetCommon,
        PetRefine,
        PetWash,
        Refine,
        Skill,
        Team,
        Upgrade,
        WorldBoss,
    }

    public delegate void GuiderEndDelegate(BaseGuider guider);

    public delegate void StepEndDelegate(StepInfo step);

    /// <summary>
    /// A window a guider may wait on until it is ready (see GuiderPolling).
    /// </summary>
    public interface IGuiderLogic
    {
        bool IsReadyForGuider { get; }
    }
}
