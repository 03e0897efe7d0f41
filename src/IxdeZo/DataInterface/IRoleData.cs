using System.Collections.Generic;
using IxdeZo.Data;

namespace IxdeZo.DataInterface
{
    /// <summary>
    /// The base numbers of a fighting unit (a hero, a monster, a boss, a PvP opponent): RoleData wraps
    /// one of these as its Mydata and applies the fight's ratios on top.
    /// </summary>
    public interface IRoleData
    {
        string RoleName { get; }
        RoleTypeEnum RoleType { get; }
        DamageType DamageType { get; }
        int RoleLevel { get; }

        /// <summary>Prefab name of the model in RoleLib ("Hero_1", "Monster_TB_Coin", ...).</summary>
        string ModelName { get; }
        float ModelScale { get; }

        float MaxHP { get; }
        float Attack { get; }
        float Armour { get; }
        float MagicRes { get; }
        float Crit { get; }
        float Dodge { get; }
        float Hit { get; }
        float Tenacity { get; }
        float Arp { get; }
        float Mgp { get; }
        float AttackInterval { get; }
        float MoveSpeed { get; }

        List<ISkillData> MySkillList { get; }
        List<IGeniusData> MyGeniusList { get; }
        List<IPetData> MyPetList { get; }
        List<JewelSkillInfo> MyJewelSkillList { get; }
    }
}
