/*
 * Wraps one guild gift request record so a loop scroll view can carry it as item data.
 */
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class GiftRequestData : LoopItemData
    {
        public IxdeZo.Data.GeniusGiftRequestData data;
        public GiftRequestData(IxdeZo.Data.GeniusGiftRequestData data)
        {
            this.data = data;
        }
    }
}
