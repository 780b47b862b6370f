// Stand-in for Soomla.Store.VirtualCategory: a named group of goods in the catalogue.
using System.Collections.Generic;

namespace Soomla.Store
{
    public class VirtualCategory
    {
        public string Name;
        public List<string> GoodItemIds;

        public VirtualCategory(string name, List<string> goodItemIds)
        {
            Name = name;
            GoodItemIds = goodItemIds ?? new List<string>();
        }
    }
}
