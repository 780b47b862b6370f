// Stand-in for Soomla.Store.PurchaseWithMarket: an item paid with real money through the platform's
// billing (here BillingStandIn), described by its MarketItem (product id and catalogue price).
namespace Soomla.Store
{
    public class PurchaseWithMarket : PurchaseType
    {
        public MarketItem MarketItem;

        public PurchaseWithMarket(string productId, double price)
        {
            MarketItem = new MarketItem(productId, price);
        }
    }
}
