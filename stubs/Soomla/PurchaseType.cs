// Stand-in for Soomla.Store.PurchaseType: how a purchasable item is paid for.
namespace Soomla.Store
{
    public abstract class PurchaseType
    {
    }
}
