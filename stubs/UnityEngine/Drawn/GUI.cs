// Stand-in for UnityEngine.GUI, GUIStyle and GUIStyleState (immediate-mode GUI drawn in OnGUI). The engine sends
// no OnGUI and there is no screen to draw on, so a Label draws nothing; styles keep their values.
namespace UnityEngine
{
    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style)
        {
            // Nothing is drawn: the host's "screen" command shows Text and TextMesh only.
        }
    }

    public class GUIStyle
    {
        public TextAnchor alignment = TextAnchor.UpperLeft;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor = new Color(0f, 0f, 0f, 1f);
    }
}
