// Stand-in for Soomla's core key-value storage (namespace Soomla): the store keeps balances and its
// "transactions restored" flag here. Values live in UnityEngine.PlayerPrefs, so they survive a restart
// exactly as the game's other settings do.
using UnityEngine;

namespace Soomla
{
    public static class KeyValueStorage
    {
        private const string Prefix = "soomla.";

        public static int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(Prefix + key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(Prefix + key, value);
        }
    }
}
