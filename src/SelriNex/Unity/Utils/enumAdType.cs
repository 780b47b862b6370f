/*
 * Names the advert kinds, with Unknown as the last value.
 */
namespace SelriNex.Unity.Utils
{
    public enum enumAdType
    {
        RewardVideo,
        Interstitial,
        MoreApps,
        Unknown
    }
}
