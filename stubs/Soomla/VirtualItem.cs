// Stand-in for Soomla.Store.VirtualItem: the base of every catalogue entry (currency, pack, good).
// Each kind knows how to read, give and take its own balance; balances are kept in PlayerPrefs through
// Soomla.KeyValueStorage under "store.balance.<itemId>".
namespace Soomla.Store
{
    public abstract class VirtualItem
    {
        public readonly string ID;

        /// <summary>The name and description are the catalogue's text; nothing here shows them.</summary>
        protected VirtualItem(string name, string description, string itemId)
        {
            ID = itemId;
        }

        public string ItemId
        {
            get { return ID; }
        }

        internal string BalanceKey
        {
            get { return "store.balance." + ID; }
        }

        internal abstract int GetBalance();

        /// <summary>Adds amount; raises the balance-changed event only when notify is set. Returns the new balance.</summary>
        internal abstract int Give(int amount, bool notify);

        /// <summary>Removes amount (never below zero); raises the balance-changed event only when notify is set.</summary>
        internal abstract int Take(int amount, bool notify);
    }
}
