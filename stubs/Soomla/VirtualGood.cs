// Stand-in for Soomla.Store.VirtualGood: the base of purchasable goods; a good's balance is kept in
// PlayerPrefs and changes raise StoreEvents.OnGoodBalanceChanged.
namespace Soomla.Store
{
    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }

        protected override void RaiseBalanceChanged(int balance, int added)
        {
            StoreEvents.RaiseGoodBalanceChanged(this, balance, added);
        }
    }
}
