/*
 * Wraps one guild boss total-damage reward record as an item the looping scroll list can display.
 */
using IxdeZo.Data;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
    public class GuildBossDamageRewardScrollData : LoopItemData
    {
        public GuildBossTotalDamageRewardDataObscured rdata;
        public GuildBossDamageRewardScrollData(GuildBossTotalDamageRewardDataObscured data)
        {
            rdata = data;
        }
    }
}
