// Stand-in for Soomla.Store.VirtualItem: the base of every catalogue entry (currency, pack, good).
// Balances are kept in PlayerPrefs through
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

        internal virtual int GetBalance()
        {
            return KeyValueStorage.GetInt(BalanceKey, 0);
        }

        /// <summary>Adds amount and raises the balance-changed event. Returns the new balance.</summary>
        internal virtual int Give(int amount)
        {
            return SetBalance(GetBalance() + amount);
        }

        /// <summary>Removes amount (never below zero) and raises the balance-changed event.</summary>
        internal virtual int Take(int amount)
        {
            return SetBalance(GetBalance() - amount);
        }

        protected virtual int SetBalance(int balance)
        {
            if (balance < 0)
            {
                balance = 0;
            }
            int old = GetBalance();
            KeyValueStorage.SetInt(BalanceKey, balance);
            RaiseBalanceChanged(balance, balance - old);
            return balance;
        }

        /// <summary>The kind's own balance-changed event.</summary>
        protected virtual void RaiseBalanceChanged(int balance, int added)
        {
        }
    }
}
