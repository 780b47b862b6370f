/*
 * Wraps Spil rewarded video ads. Init subscribes to Spil's ad events. Availability events for
 * reward videos set isAdReady, and Spil's start and finish events are passed on to this class's
 * own started, ended and failed events.
 */
using UnityEngine;
using SelriNex.Unity;

public class AdsDirector : MonocleBehaviour
{

    public event AdStarted adStartedCallback;

    public event AdEnded adEndedCallback;

    public event AdFailed adFailedCallback;

    [SerializeField, ShowOnly]
    string iosGameId = "YOUR_IOS_GAME_ID";

    [SerializeField, ShowOnly]
    string androidGameId = "YOUR_ANDROID_GAME_ID";
    string gameId;

    bool _isAdReady;

    public bool isAdReady {
      get {
        return _isAdReady;
      }
      set {
        _isAdReady = value;
      }
    }
    
    void Awake() {
      gameId = androidGameId;
    }

    public void Init(MainDirector d) {

      BindSpilEvents();

      Initialize();

    }

    /// <summary>
    /// This plays the video without checking isAdReady here.
    /// </summary>
    public void ShowVideoAd() {
      Spil.Instance.PlayVideo();
    }
      private void BindSpilEvents()
      {
           Debug.Log(" Inside Binding Bind Bind Bind ZED");
           Spil.Instance.OnAdAvailable += AdAvailable;
           Spil.Instance.OnAdNotAvailable += AdUnavailable;
           Spil.Instance.OnAdStarted += OnAdStarted;
           Spil.Instance.OnAdFinished += OnAdEnded;
      }
      void AdAvailable(SelriNex.Unity.Utils.enumAdType type)
      {
           // Availability of other ad types leaves isAdReady unchanged.
           if (type == SelriNex.Unity.Utils.enumAdType.RewardVideo)
           {
                this.isAdReady = true;
          }
      }
     
       void AdUnavailable(SelriNex.Unity.Utils.enumAdType type)
      {
           if (type == SelriNex.Unity.Utils.enumAdType.RewardVideo)
           {
                this.isAdReady = false;
          }
      }
      private void OnAdStarted()
      {
           // Listeners are optional; with none subscribed, the start event is ignored.
           if (adStartedCallback != null)
           {
                Debug.Log(" Selrinex ------->  on ad started call  ZED");
                adStartedCallback();
          }
      }

      /// <summary>
      /// A null response counts as a failure, reason close as a completed view and dismiss as a
      /// failure. Any other reason raises no event.
      /// </summary>
      private void OnAdEnded(SelriNex.Unity.Utils.SpilAdFinishedResponse response)
      {
           if (response == null)
           {
                if (adFailedCallback != null)
                     adFailedCallback();
                return;
          }
           
           
           if (response.reason == "close")
           {
                if (adEndedCallback != null)
                     adEndedCallback();
          }
           else if (response.reason == "dismiss")
           {
                if (adFailedCallback != null)
                     adFailedCallback();
          }
      }

      public void RequestAd()
      {
           // Readiness is cleared first, so it only becomes true again when Spil reports a reward
           // video available.
           isAdReady = false;
           Spil.Instance.SendrequestRewardVideoEvent(null);
      }
}
