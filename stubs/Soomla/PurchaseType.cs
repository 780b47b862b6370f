// Stand-in for Soomla.Store.PurchaseType: how a purchasable item is paid for.
namespace Soomla.Store
{
    public abstract class PurchaseType
    {
        /// <summary>The item this purchase type belongs to (set when the item is built).</summary>
        public PurchasableVirtualItem AssociatedItem;
    }
}
