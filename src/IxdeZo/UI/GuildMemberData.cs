/*
 * Wraps one guild member record so the member loop scroll view can carry it as item data.
 */
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class GuildMemberData : LoopItemData
    {
        public IxdeZo.Data.GuildMemberInfo thisMemberInfo;

        public GuildMemberData(IxdeZo.Data.GuildMemberInfo info)
        {
            thisMemberInfo = info;
        }
    }
}
