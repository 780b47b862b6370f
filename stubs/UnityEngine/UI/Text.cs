// Stand-in for UnityEngine.UI.Text: a UI label whose text and style are kept (the host's "screen" command prints
// the active ones).
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
        public TextAnchor alignment = TextAnchor.UpperLeft;
        public float lineSpacing = 1f;
        public bool supportRichText = true;
        public bool resizeTextForBestFit;
    }
}
