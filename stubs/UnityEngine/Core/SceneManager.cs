// Stand-in for UnityEngine.SceneManagement and AsyncOperation: a load is carried out at the end of the
// current frame by Engine, which destroys what isn't kept with DontDestroyOnLoad and asks the host's scene
// table to build the named scene.
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }
        public float progress { get { return isDone ? 1f : 0f; } }
        public bool allowSceneActivation { get; set; } = true;
        internal void Complete() { isDone = true; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get { return System.Array.IndexOf(SceneManager.BuildOrder, name); } }
    }

    public static class SceneManager
    {
        /// <summary>The build settings' scene list, set by the host.</summary>
        public static string[] BuildOrder = new string[0];

        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }

        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName, null); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            Engine.RequestScene(sceneName, op);
            return op;
        }
    }
}
