// Stand-in for UnityEngine.Application: the data folder (set by the host or a test), the frame-rate setting,
// the system language (English), the loaded level and OpenURL (logs the URL).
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

        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

        public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }

        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
    }

    public enum SystemLanguage { English = 10 }
}
