// Stand-in for the Spil SDK's Spil singleton (SelriNex.Unity.Spil): ads and analytics with no network.
// Analytics: each Send...Event call logs one line ("SPIL EVENT name key=value ...").
// Ads: no ad is ever available. SendrequestRewardVideoEvent raises OnAdNotAvailable for the reward video
// at once, and PlayVideo raises OnAdFinished with reason "dismiss" (nothing was watched); OnAdAvailable
// and OnAdStarted never fire. All events fire synchronously. Instance is made anew after
// UnityEngine.Engine.OnReset, dropping every subscriber.
using System;
using SelriNex.Unity.Utils;
using UnityEngine;

namespace SelriNex.Unity
{
    public class Spil
    {
        private const string RewardVideo = "RewardVideo";

        private static Spil instance;

        static Spil()
        {
            Engine.OnReset += () => instance = null;
        }

        public static Spil Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Spil();
                }
                return instance;
            }
        }

        /// <summary>Raised with the ad type (the handler's enumAdType) when an ad becomes available: never here.</summary>
        public AdTypeEvent OnAdAvailable { get; set; } = new AdTypeEvent();

        /// <summary>Raised with the ad type (the handler's enumAdType) when a requested ad is not available.</summary>
        public AdTypeEvent OnAdNotAvailable { get; set; } = new AdTypeEvent();

        public event Action OnAdStarted;

        public event Action<SpilAdFinishedResponse> OnAdFinished;

        public void SendrequestRewardVideoEvent(string rewardType)
        {
            Debug.Log("SPIL: reward video requested (" + (rewardType ?? "no reward type") + "): none available");
            (OnAdNotAvailable ?? new AdTypeEvent()).Raise(RewardVideo);
        }

        public void PlayVideo()
        {
            Debug.Log("SPIL: no reward video to play");
            OnAdFinished?.Invoke(new SpilAdFinishedResponse { reason = "dismiss" });
        }

        public void SendplayerDiesEvent(string level)
        {
            LogEvent("playerDies", "level", level);
        }

        public void SendlevelStartEvent(string level)
        {
            LogEvent("levelStart", "level", level);
        }

        public void SendlevelCompleteEvent(string level)
        {
            LogEvent("levelComplete", "level", level);
        }

        public void SendiapPurchasedEvent(string skuId, string transactionId, string purchaseDate)
        {
            LogEvent("iapPurchased", "skuId", skuId, "transactionId", transactionId, "purchaseDate", purchaseDate);
        }

        public void SendiapRestoredEvent(string skuId, string originalTransactionId, string originalPurchaseDate)
        {
            LogEvent("iapRestored", "skuId", skuId, "originalTransactionId", originalTransactionId,
                     "originalPurchaseDate", originalPurchaseDate);
        }

        public void SendiapFailedEvent(string error, string skuId)
        {
            LogEvent("iapFailed", "error", error, "skuId", skuId);
        }

        public void SendmilestoneAchievedEvent(string name)
        {
            LogEvent("milestoneAchieved", "name", name);
        }

        public void SendCustomEvent(string eventName)
        {
            LogEvent(eventName);
        }

        private static void LogEvent(string name, params string[] keysAndValues)
        {
            var line = new System.Text.StringBuilder("SPIL EVENT ").Append(name);
            for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
            {
                line.Append(' ').Append(keysAndValues[i]).Append('=').Append(keysAndValues[i + 1] ?? "null");
            }
            Debug.Log(line.ToString());
        }
    }
}
