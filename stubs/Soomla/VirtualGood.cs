// Stand-in for Soomla.Store.VirtualGood: the base of purchasable goods; a good's balance is kept in
// PlayerPrefs and changes raise StoreEvents.OnGoodBalanceChanged when notified.
namespace Soomla.Store
{
    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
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

        protected virtual int SetBalance(int balance, bool notify)
        {
            if (balance < 0)
            {
                balance = 0;
            }
            int old = GetBalance();
            KeyValueStorage.SetInt(BalanceKey, balance);
            if (notify)
            {
                StoreEvents.RaiseGoodBalanceChanged(this, balance, balance - old);
            }
            return balance;
        }
    }
}
