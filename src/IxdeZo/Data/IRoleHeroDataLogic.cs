using System.Collections.Generic;
using IxdeZo.DataInterface;

namespace IxdeZo.Data
{
    /// <summary>Where RoleDataManager gets the player's hero and its team mates (DataLogicManager).</summary>
    public interface IRoleHeroDataLogic
    {
        IRoleData GetHeroIRoleData();
        List<IRoleData> GetFriendIRoleData();
    }
}
