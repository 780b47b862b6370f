// Stand-in for Soomla.Store.VirtualGood: the base of purchasable goods; a good's balance is kept in
// PlayerPrefs.
namespace Soomla.Store
{
    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }
}
