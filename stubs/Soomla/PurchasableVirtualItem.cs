// Stand-in for Soomla.Store.PurchasableVirtualItem: a catalogue item that can be bought, with the way
// it is paid for (its PurchaseType).
namespace Soomla.Store
{
    public abstract class PurchasableVirtualItem : VirtualItem
    {
        public PurchaseType PurchaseType;

        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId)
        {
            PurchaseType = purchaseType;
        }
    }
}
