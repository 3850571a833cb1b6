/*
 * Enumerations for where an ad sits on screen, the gender given for targeting, and the outcome
 * recorded when an in-app purchase is resolved.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    };

    public enum Gender
    {
        Unknown,
        Male,
        Female
    };

    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    };
}
