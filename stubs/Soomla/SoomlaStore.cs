// Stand-in for Soomla.Store.SoomlaStore: starts the local store. Initialize builds StoreInfo from the
// game's IStoreAssets, raises OnSoomlaStoreInitialized and then refreshes the inventory as the platform
// store does at start-up: a transactions restore (started, finished(true), nothing restored) and a
// market items refresh (OnMarketItemsRefreshFinished with the catalogue's MarketItems).
// The "already restored" flag is kept in PlayerPrefs; the Initialized flag is cleared on Engine.OnReset.
using UnityEngine;

namespace Soomla.Store
{
    public static class SoomlaStore
    {
        private const string RestoredKey = "store.transactionsRestored";

        public static bool Initialized { get; private set; }

        static SoomlaStore()
        {
            Engine.OnReset += () => Initialized = false;
        }

        public static bool Initialize(IStoreAssets storeAssets)
        {
            if (Initialized)
            {
                Debug.LogError("SOOMLA: SoomlaStore is already initialized");
                return false;
            }
            StoreInfo.SetStoreAssets(storeAssets);
            Initialized = true;
            Debug.Log("SOOMLA: store initialized, catalogue version " + storeAssets.GetVersion());
            StoreEvents.RaiseSoomlaStoreInitialized();

            RestoreTransactions();
            StoreEvents.RaiseMarketItemsRefreshFinished(StoreInfo.MarketItems());
            return true;
        }

        /// <summary>Asks billing for past purchases: there are none, so it finishes at once with success.</summary>
        public static void RestoreTransactions()
        {
            StoreEvents.RaiseRestoreTransactionsStarted();
            Debug.Log("BILLING: restore transactions: nothing to restore");
            KeyValueStorage.SetInt(RestoredKey, 1);
            StoreEvents.RaiseRestoreTransactionsFinished(true);
        }

        public static bool TransactionsAlreadyRestored()
        {
            return KeyValueStorage.GetInt(RestoredKey, 0) == 1;
        }
    }
}
