// Stand-in for Soomla.Store.StoreInventory: the player's balances of the catalogue's items.
// GiveItem/TakeItem change balances (kept in PlayerPrefs) and raise the balance-changed events, which the
// game's coin labels follow.
// BuyItem sends real-money items to the billing stand-in, which answers unpaid unless a test set
// BillingStandIn.AnswerPaid.
using UnityEngine;

namespace Soomla.Store
{
    public static class StoreInventory
    {
        public static int GetItemBalance(string itemId)
        {
            VirtualItem item = StoreInfo.GetItem(itemId);
            return item == null ? 0 : item.GetBalance();
        }

        public static void GiveItem(string itemId, int amount)
        {
            VirtualItem item = StoreInfo.GetItem(itemId);
            if (item != null)
            {
                item.Give(amount);
            }
        }

        public static void TakeItem(string itemId, int amount)
        {
            VirtualItem item = StoreInfo.GetItem(itemId);
            if (item != null)
            {
                item.Take(amount);
            }
        }

        public static void BuyItem(string itemId)
        {
            PurchasableVirtualItem pvi = StoreInfo.GetItem(itemId) as PurchasableVirtualItem;
            if (pvi == null)
            {
                Debug.LogError("SOOMLA: " + itemId + " cannot be bought");
                return;
            }
            PurchaseWithMarket market = pvi.PurchaseType as PurchaseWithMarket;
            if (market == null)
            {
                Debug.LogError("SOOMLA: " + itemId + " has no market purchase type");
                StoreEvents.RaiseUnexpectedStoreError(0);
                return;
            }
            BillingStandIn.Purchase(pvi, market.MarketItem);
        }
    }
}
