/*
 * Holds a reward list and a flag for whether it was received.
 */
using System.Collections.Generic;

using IxdeZo.Data;

namespace IxdeZo.UI
{
    public class WaitingReward
    {
        public bool isReceived;
        public List<CommonRewardData> rList = new List<CommonRewardData>();
    }
}
