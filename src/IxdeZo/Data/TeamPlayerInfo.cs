using System.Collections;
using LitJson;

namespace IxdeZo.Data
{
    /// <summary>
    /// The teammate of a team secret run: a copy of its class template filled from the hero
    /// snapshot of the chooseTeammate reply. It fights on the player's side, so it keeps the hero
    /// model and role type of its class rather than an opponent's.
    /// </summary>
    public class TeamPlayerInfo : InvadeHeroInfo
    {
        public TeamPlayerInfo(HeroInfo baseHero) : base(baseHero)
        {
        }

        /// <summary>
        /// Reads the teammate snapshot (the same fields as an arena opponent's). The arena record
        /// fields are optional here and read as 0 when absent.
        /// </summary>
        public void RefreshTeamData(JsonData data)
        {
            IDictionary dic = data;
            if (!dic.Contains("BonusScore"))
            {
                data["BonusScore"] = 0;
            }
            if (!dic.Contains("WinCount"))
            {
                data["WinCount"] = 0;
            }
            if (!dic.Contains("LoseCount"))
            {
                data["LoseCount"] = 0;
            }
            RefreshPVPData(data);
        }

        public override string RoleName
        {
            get { return "Hero_" + (int)HeroType; }
        }

        public override RoleTypeEnum RoleType
        {
            get { return RoleTypeEnum.Hero; }
        }
    }
}
