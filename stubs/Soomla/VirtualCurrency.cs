// Stand-in for Soomla.Store.VirtualCurrency: a virtual currency (the game's coins) whose balance is kept
// in PlayerPrefs and never drops below zero.
namespace Soomla.Store
{
    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId)
            : base(name, description, itemId)
        {
        }

        internal override int GetBalance()
        {
            return KeyValueStorage.GetInt(BalanceKey, 0);
        }

        internal override int Give(int amount, bool notify)
        {
            return SetBalance(GetBalance() + amount, notify);
        }

        internal override int Take(int amount, bool notify)
        {
            return SetBalance(GetBalance() - amount, notify);
        }

        private int SetBalance(int balance, bool notify)
        {
            if (balance < 0)
            {
                balance = 0;
            }
            int old = GetBalance();
            KeyValueStorage.SetInt(BalanceKey, balance);
            if (notify)
            {
                StoreEvents.RaiseCurrencyBalanceChanged(this, balance, balance - old);
            }
            return balance;
        }
    }
}
