
/*
 * Purchase record for a card product, adding a gold reward amount to the shared purchase fields.
 */
namespace IxdeZo.Data
{
    public class CardPurchaseInfo : PurchaseBaseInfo
    {
        public int RewardGold;
    }
}
