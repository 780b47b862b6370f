// Stand-in for Soomla.Store.LifetimeVG: a good bought once and kept for ever (jerseys, star players,
// ad removal). Its balance is 0 or 1: giving more than one still leaves 1.
namespace Soomla.Store
{
    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }

        protected override int SetBalance(int balance)
        {
            return base.SetBalance(balance > 1 ? 1 : balance);
        }
    }
}
