// Stand-in for Soomla.Store.VirtualCurrencyPack: a pack of a currency (e.g. "250 Coins"). A pack has no
// balance of its own: giving n packs adds n * CurrencyAmount to its currency, taking removes it.
using UnityEngine;

namespace Soomla.Store
{
    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        public int CurrencyAmount;
        public string CurrencyItemId;

        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount,
                                   string currencyItemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
            CurrencyAmount = currencyAmount;
            CurrencyItemId = currencyItemId;
        }

        internal override int GetBalance()
        {
            return 0;
        }

        internal override int Give(int amount)
        {
            VirtualCurrency currency = Currency();
            if (currency != null)
            {
                currency.Give(amount * CurrencyAmount);
            }
            // This stub always returns 0, whereas Soomla's pack returns the currency's new balance
            // after the gift.
            return 0;
        }

        internal override int Take(int amount)
        {
            VirtualCurrency currency = Currency();
            if (currency != null)
            {
                currency.Take(amount * CurrencyAmount);
            }
            return 0;
        }

        private VirtualCurrency Currency()
        {
            VirtualCurrency currency = StoreInfo.GetItem(CurrencyItemId) as VirtualCurrency;
            if (currency == null)
            {
                Debug.LogError("SOOMLA: currency pack " + ID + " names unknown currency " + CurrencyItemId);
            }
            return currency;
        }
    }
}
