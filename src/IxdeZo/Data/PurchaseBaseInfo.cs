using System;
using CodeStage.AntiCheat.ObscuredTypes;
using XLua;

namespace IxdeZo.Data
{
    /// <summary>
    /// A product sold through the billing SDK (diamond packs, cards). PurchaseSuccess is called only
    /// when the server confirms a paid order (the purchase mail), never from the client alone.
    /// </summary>
    [LuaCallCSharp]
    public class PurchaseBaseInfo
    {
        public int PurchaseID { get; set; }

        public string ProductID { get; set; }

        public string ProductName { get; set; }

        public string ProductDescribe { get; set; }

        public ObscuredInt Price { get; set; }

        public virtual ObscuredInt RewardDiamond { get; set; }

        /// <summary>
        /// How many times the product has been bought (confirmed orders).
        /// </summary>
        public int PurchaseTimes { get; set; }

        /// <summary>
        /// "Diamond", "MonthCard", "UltraCard".
        /// </summary>
        public string PurchaseType;

        public Action PurchaseSuccessCallBack { get; set; }

        /// <summary>
        /// Counts a confirmed order and runs the product's own handling.
        /// </summary>
        public void PurchaseSuccess()
        {
            PurchaseTimes++;
            if (PurchaseSuccessCallBack != null)
            {
                PurchaseSuccessCallBack();
            }
        }
    }
}
