using IxdeZo.DataInterface;

namespace IxdeZo.Data
{
    /// <summary>
    /// What InvadeDataManager hands StageShell.OnGetGhostResponse when the server found a player
    /// to invade: the owner's name and the fight data of that player's hero, whose ghost then
    /// walks the map.
    /// </summary>
    public class GetGhostResponse
    {
        public bool IsSuccess { get; private set; }
        public string UserName { get; private set; }
        public IRoleBehaviorData GhostHeroData { get; private set; }

        public GetGhostResponse(bool isSuccess, string userName, IRoleBehaviorData ghostHeroData)
        {
            IsSuccess = isSuccess;
            UserName = userName;
            GhostHeroData = ghostHeroData;
        }
    }
}
