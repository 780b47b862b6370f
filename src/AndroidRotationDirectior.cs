/*
 * Always allows portrait, and allows the other three orientations only when the Android
 * auto-rotate setting is on. It checks again whenever the app regains focus.
 */
using UnityEngine;

public class AndroidRotationDirectior : MonocleBehaviour
{

    public AndroidRotationDirectior() { }

    static AndroidJavaClass unity = null;

    public void Init () {
      Initialize();
      InitLandscapeSupport();
    }

    void InitLandscapeSupport() {

      // Focus events that arrive before Init do nothing.
      if (!initialized) return;

      bool allowAutorotation = false;
      allowAutorotation = AllowAutorotation();

      Screen.autorotateToPortrait = true;
      Screen.autorotateToPortraitUpsideDown = allowAutorotation;
      Screen.autorotateToLandscapeLeft = allowAutorotation;
      Screen.autorotateToLandscapeRight = allowAutorotation;
    }


    /// <summary>
    /// Asks a Java plugin for the setting, passing the current activity. A value of 0 means
    /// rotation is locked; any other value allows it.
    /// </summary>
    bool AllowAutorotation() {
      bool result = false;

      using (AndroidJavaClass plugin = new AndroidJavaClass("com.unityutils.RotationLockUtil"))
      using (AndroidJavaObject activity = GetUnityActivity()) {
        int settingId =plugin.CallStatic<int>("GetAutorotateSetting", new object[] {activity});

        if (settingId == 0) {
          result = false;
        }
        else {
          result = true;
        }
      }

      return result;
    }

    /// <summary>
    /// The UnityPlayer class handle is cached statically, but currentActivity is read fresh on each
    /// call.
    /// </summary>
    static AndroidJavaObject GetUnityActivity() {
      if (unity == null) {
        unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
      }
      return unity.GetStatic<AndroidJavaObject>("currentActivity");
    }

    void OnApplicationFocus(bool focusStatus) {
      if (focusStatus) InitLandscapeSupport();
    }

}
