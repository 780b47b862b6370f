// Stand-in for Soomla.Store.VirtualCategory: a named group of goods in the catalogue (the game lists none).

namespace Soomla.Store
{
    public class VirtualCategory
    {
    }
}
