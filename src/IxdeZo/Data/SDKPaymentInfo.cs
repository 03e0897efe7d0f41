/*
 * Carries the order fields that StartPurchase fills and SendMsgToSDK passes to the SDK bridge.
 */
namespace IxdeZo.Data
{
    public class SDKPaymentInfo
    {
        public string OrderID;

        public string ProductID;

        public string ProductName;

        public string ProductDescribe;

        public int Price;
    }
}
