using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// Price of the PurchaseTime-th purchase of a kind. PurchaseType must be a PurchaseTimesType
    /// name.
    /// </summary>
    [Serializable]
    public class RefreshTimesPriceData
    {
        public string PurchaseType;
        public int PurchaseTime;
        public int Price;
    }
}
