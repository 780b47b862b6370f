// Stand-in for the Spil SDK's SpilAdFinishedResponse: what OnAdFinished reports about an ad that ended.
// reason is "close" for a completed view and "dismiss" for one that was not watched.
namespace SelriNex.Unity.Utils
{
    public class SpilAdFinishedResponse
    {
        public string reason;
    }
}
