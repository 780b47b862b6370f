// Stand-in for UnityEngine.Application: the data folder (set by the host or a test), OpenURL (logs the
// URL), the platform (Android, as on the phone) and the frame-rate setting.
using System;

namespace UnityEngine
{
    public static class Application
    {
        static string s_DataPath;

        public static string persistentDataPath
        {
            get
            {
                if (s_DataPath == null)
                {
                    s_DataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-data-" + Guid.NewGuid().ToString("N"));
                }
                System.IO.Directory.CreateDirectory(s_DataPath);
                return s_DataPath;
            }
            set { s_DataPath = value; }
        }

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;
        public static string version { get { return "1.0"; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

        public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
        public static string loadedLevelName { get { return Engine.ActiveScene; } }

        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }

        public static void Quit() { Debug.Log("Application.Quit"); }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum SystemLanguage { English = 10, French = 14, German = 15, Italian = 21, Portuguese = 28, Spanish = 34, Unknown = 42 }
}
