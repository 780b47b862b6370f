// Stand-in for UnityEngine.TextMesh and TextAlignment: 3D text in the world whose text and style are kept
// (the host's "screen" command prints the active ones).
namespace UnityEngine
{
    public class TextMesh : Component
    {
        public string text = "";
        public Color color = new Color(1f, 1f, 1f, 1f);
        public Font font;
        public int fontSize;
        public float characterSize = 1f;
        public float lineSpacing = 1f;
        public TextAnchor anchor = TextAnchor.UpperLeft;
        public TextAlignment alignment = TextAlignment.Left;
        public bool richText = true;
    }

    public enum TextAlignment { Left = 0, Center = 1, Right = 2 }
}
