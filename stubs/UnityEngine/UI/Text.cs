// Stand-in for UnityEngine.UI.Text: a UI label whose text and font size are kept (the host's "screen" command
// prints the active ones).
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }
}
