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

        protected override void RaiseBalanceChanged(int balance, int added)
        {
            StoreEvents.RaiseCurrencyBalanceChanged(this, balance, added);
        }
    }
}
