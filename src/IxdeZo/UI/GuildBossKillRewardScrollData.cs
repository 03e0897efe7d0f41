/*
 * Wraps one guild boss record as a looping scroll list item for its kill reward row.
 */
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    public class GuildBossKillRewardScrollData : LoopItemData
    {
        public GuildBossData bdata;
        public GuildBossKillRewardScrollData(GuildBossData data)
        {
            bdata = data;
        }
    }
}
