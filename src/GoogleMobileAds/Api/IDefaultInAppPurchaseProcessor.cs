/*
 * Validates a SKU, completes finished purchases, and supplies the Android public key.
 */
namespace GoogleMobileAds.Api
{
    public interface IDefaultInAppPurchaseProcessor
    {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);

        string AndroidPublicKey { get; }
    }
}
