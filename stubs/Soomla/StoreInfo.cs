// Stand-in for Soomla.Store.StoreInfo: the catalogue, built by SoomlaStore.Initialize from the game's
// IStoreAssets (the same item instances, so callers may compare them by reference). Cleared on
// UnityEngine.Engine.OnReset.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    public static class StoreInfo
    {
        private static readonly Dictionary<string, VirtualItem> itemsById = new Dictionary<string, VirtualItem>();
        private static readonly Dictionary<string, PurchasableVirtualItem> itemsByProductId =
            new Dictionary<string, PurchasableVirtualItem>();
        private static readonly List<MarketItem> marketItems = new List<MarketItem>();

        static StoreInfo()
        {
            Engine.OnReset += Clear;
        }

        internal static bool IsSet
        {
            get { return itemsById.Count > 0; }
        }

        internal static void SetStoreAssets(IStoreAssets assets)
        {
            Clear();
            foreach (VirtualCurrency currency in assets.GetCurrencies() ?? new VirtualCurrency[0])
            {
                Add(currency);
            }
            foreach (VirtualCurrencyPack pack in assets.GetCurrencyPacks() ?? new VirtualCurrencyPack[0])
            {
                Add(pack);
            }
            foreach (VirtualGood good in assets.GetGoods() ?? new VirtualGood[0])
            {
                Add(good);
            }
        }

        private static void Add(VirtualItem item)
        {
            if (item == null)
            {
                return;
            }
            itemsById[item.ItemId] = item;
            PurchasableVirtualItem pvi = item as PurchasableVirtualItem;
            PurchaseWithMarket market = pvi == null ? null : pvi.PurchaseType as PurchaseWithMarket;
            if (market != null && market.MarketItem != null)
            {
                itemsByProductId[market.MarketItem.ProductId] = pvi;
                marketItems.Add(market.MarketItem);
            }
        }

        private static void Clear()
        {
            itemsById.Clear();
            itemsByProductId.Clear();
            marketItems.Clear();
        }

        /// <summary>The item with that item id, or null (with an error line) when the catalogue has none.</summary>
        internal static VirtualItem GetItem(string itemId)
        {
            VirtualItem item;
            // A null or unknown item id gives null and an error line here, whereas Soomla's lookup
            // by item id throws VirtualItemNotFoundException, so callers must check for null.
            if (itemId != null && itemsById.TryGetValue(itemId, out item))
            {
                return item;
            }
            Debug.LogError("SOOMLA: no virtual item with item id " + itemId + (IsSet ? string.Empty : " (store not initialized)"));
            return null;
        }

        internal static List<MarketItem> MarketItems()
        {
            return new List<MarketItem>(marketItems);
        }

        /// <summary>The item sold under that billing product id, or null (with an error line).</summary>
        public static PurchasableVirtualItem GetPurchasableItemWithProductId(string productId)
        {
            PurchasableVirtualItem item;
            // A null or unknown product id gives null and an error line here, whereas Soomla's
            // GetPurchasableItemWithProductId throws VirtualItemNotFoundException.
            if (productId != null && itemsByProductId.TryGetValue(productId, out item))
            {
                return item;
            }
            Debug.LogError("SOOMLA: no purchasable item with product id " + productId + (IsSet ? string.Empty : " (store not initialized)"));
            return null;
        }
    }
}
