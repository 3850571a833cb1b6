/*
 * Processor contract for completed purchases: it validates product SKUs, supplies the Android
 * public key, and handles each completed result.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
    public interface IDefaultInAppPurchaseProcessor
    {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
        string AndroidPublicKey { get; }
    }
}
