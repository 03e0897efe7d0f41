/*
 * Declares ten getters, one per kind of fight, each returning that fight's enemies as a List of
 * IRoleData, so bosses and PVP opponents reach RoleDataManager in the same shape as common
 * monsters.
 */
using System.Collections.Generic;
using IxdeZo.DataInterface;

namespace IxdeZo.Data
{
    /// <summary>Where RoleDataManager gets the enemies of each kind of fight (DataLogicManager).</summary>
    public interface IRoleMonsterDataLogic
    {
        List<IRoleData> GetSomeMonsterIRoleData();
        List<IRoleData> GetBossIRoleData();
        List<IRoleData> GetDungeonBossIRoleData();
        List<IRoleData> GetPVPEnemyIRoleData();
        List<IRoleData> GetSecretMonsterIRoleData();
        List<IRoleData> GetSecretBossIRoleData();
        List<IRoleData> GetGuildBossIRoleData();
        List<IRoleData> GetWorldBossIRoleData();
        List<IRoleData> GetCoinMonsterIRoleData();
        List<IRoleData> GetExpMonsterIRoleData();
    }
}
