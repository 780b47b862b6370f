// Stand-in for Soomla.Store.IStoreAssets: the catalogue a game hands to SoomlaStore.Initialize
// (Store/Assets implements it).
namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();

        VirtualCurrency[] GetCurrencies();

        VirtualGood[] GetGoods();

        VirtualCurrencyPack[] GetCurrencyPacks();
    }
}
