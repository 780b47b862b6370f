// Stand-in for Soomla.Store.MarketItem: a billing product. With no market to ask for localised prices,
// MarketPriceAndCurrency is the catalogue price as text in dollars, e.g. 0.99 gives "$0.99".
using System.Globalization;

namespace Soomla.Store
{
    public class MarketItem
    {
        public string ProductId;
        public double Price;

        public MarketItem(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }

        public string MarketPriceAndCurrency
        {
            get { return "$" + Price.ToString("0.00", CultureInfo.InvariantCulture); }
        }
    }
}
