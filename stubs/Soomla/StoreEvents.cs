// Stand-in for Soomla.Store.StoreEvents: the store's static events, raised synchronously by
// SoomlaStore, StoreInventory and BillingStandIn. Subscribers are dropped on UnityEngine.Engine.OnReset.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
    public static class StoreEvents
    {
        public static event Action OnSoomlaStoreInitialized;
        public static event Action<List<MarketItem>> OnMarketItemsRefreshFinished;
        public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static event Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
        public static event Action<int> OnUnexpectedStoreError;
        /// <summary>(currency, new balance, amount added: negative when taken).</summary>
        public static event Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
        public static event Action OnRestoreTransactionsStarted;
        public static event Action<bool> OnRestoreTransactionsFinished;

        static StoreEvents()
        {
            // Clearing every subscriber on this engine reset belongs to the stub alone, since
            // Soomla's StoreEvents has no such reset and keeps its handlers.
            UnityEngine.Engine.OnReset += Clear;
        }

        private static void Clear()
        {
            OnSoomlaStoreInitialized = null;
            OnMarketItemsRefreshFinished = null;
            OnMarketPurchase = null;
            OnMarketPurchaseCancelled = null;
            OnUnexpectedStoreError = null;
            OnCurrencyBalanceChanged = null;
            OnRestoreTransactionsStarted = null;
            OnRestoreTransactionsFinished = null;
        }

        internal static void RaiseSoomlaStoreInitialized()
        {
            OnSoomlaStoreInitialized?.Invoke();
        }

        internal static void RaiseMarketItemsRefreshFinished(List<MarketItem> items)
        {
            OnMarketItemsRefreshFinished?.Invoke(items);
        }

        internal static void RaiseMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
        {
            OnMarketPurchase?.Invoke(pvi, payload, extra);
        }

        internal static void RaiseMarketPurchaseCancelled(PurchasableVirtualItem pvi)
        {
            OnMarketPurchaseCancelled?.Invoke(pvi);
        }

        internal static void RaiseUnexpectedStoreError(int errorCode)
        {
            OnUnexpectedStoreError?.Invoke(errorCode);
        }

        internal static void RaiseCurrencyBalanceChanged(VirtualCurrency currency, int balance, int amountAdded)
        {
            OnCurrencyBalanceChanged?.Invoke(currency, balance, amountAdded);
        }

        internal static void RaiseRestoreTransactionsStarted()
        {
            OnRestoreTransactionsStarted?.Invoke();
        }

        internal static void RaiseRestoreTransactionsFinished(bool success)
        {
            OnRestoreTransactionsFinished?.Invoke(success);
        }
    }
}
