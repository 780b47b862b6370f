// Stand-in for the platform's billing service (Google Play billing behind Soomla's PurchaseWithMarket).
// There is no money here: by default every purchase comes back unpaid, so
// StoreEvents.OnMarketPurchaseCancelled fires and nothing is given.
// Tests only: set BillingStandIn.AnswerPaid = true to have purchases answered paid; a paid delivery gives
// the item (a pack gives its coins, raising OnCurrencyBalanceChanged), then raises OnMarketPurchase with
// extra["orderId"] and extra["originalJson"].
// AnswerPaid and the order counter go back to unpaid / 0 on UnityEngine.Engine.OnReset.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    public static class BillingStandIn
    {
        /// <summary>When true, purchases are answered paid (tests only). False by default and after each engine reset.</summary>
        public static bool AnswerPaid;

        private static int orderCount;

        static BillingStandIn()
        {
            Engine.OnReset += Reset;
        }

        private static void Reset()
        {
            AnswerPaid = false;
            orderCount = 0;
        }

        internal static void Purchase(PurchasableVirtualItem pvi, MarketItem marketItem)
        {
            if (!AnswerPaid)
            {
                Debug.Log("BILLING: " + marketItem.ProductId + " (" + marketItem.MarketPriceAndCurrency + ") not paid: purchase cancelled");
                StoreEvents.RaiseMarketPurchaseCancelled(pvi);
                return;
            }

            orderCount++;
            string orderId = "STANDIN." + orderCount.ToString("D4");
            Debug.Log("BILLING: " + marketItem.ProductId + " (" + marketItem.MarketPriceAndCurrency + ") paid, order " + orderId);

            pvi.Give(1);

            var extra = new Dictionary<string, string>
            {
                { "orderId", orderId },
                { "originalJson", "{\"orderId\":\"" + orderId + "\",\"productId\":\"" + marketItem.ProductId +
                                  "\",\"purchaseState\":0}" }
            };
            StoreEvents.RaiseMarketPurchase(pvi, string.Empty, extra);
        }
    }
}
