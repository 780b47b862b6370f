// Stand-in for UnityEngine.UI.Image: its sprite and SetNativeSize.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite;

        /// <summary>Sizes the RectTransform to the sprite's pixel size (sprites and canvases both have 100 pixels
        /// per unit; nothing happens without a sprite).</summary>
        public void SetNativeSize()
        {
            RectTransform rt = rectTransform;
            if (sprite == null || rt == null) return;
            rt.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }
}
