// Stand-in for UnityEngine.UI.Image: its sprite and SetNativeSize.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite;

        /// <summary>Sizes the RectTransform to the sprite's pixel size over the canvas' reference pixels per unit
        /// (nothing happens without a sprite).</summary>
        public void SetNativeSize()
        {
            RectTransform rt = rectTransform;
            if (sprite == null || rt == null) return;
            Canvas c = canvas;
            float ppu = sprite.pixelsPerUnit / (c != null ? c.referencePixelsPerUnit : 100f);
            rt.sizeDelta = new Vector2(sprite.rect.width / ppu, sprite.rect.height / ppu);
        }
    }
}
