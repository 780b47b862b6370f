// Stand-in for UnityEngine.UI.Image: sprite, override sprite, fill settings and SetNativeSize.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }

        public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }

        public Sprite sprite;
        public Type type = Type.Simple;
        public FillMethod fillMethod = FillMethod.Radial360;
        public float fillAmount = 1f;
        public bool fillClockwise = true;
        public int fillOrigin;
        public bool fillCenter = true;
        public bool preserveAspect;

        [SerializeField] Sprite m_OverrideSprite;

        /// <summary>The sprite shown: the override if one is set, else sprite.</summary>
        public Sprite overrideSprite
        {
            get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; }
            set { m_OverrideSprite = value; }
        }

        public override Texture mainTexture
        {
            get
            {
                Sprite s = overrideSprite;
                return s != null ? s.texture : null;
            }
        }

        /// <summary>Sprite pixels per UI unit: the sprite's pixelsPerUnit over the canvas' reference one.</summary>
        public float pixelsPerUnit
        {
            get
            {
                Sprite s = overrideSprite;
                float spritePpu = s != null ? s.pixelsPerUnit : 100f;
                Canvas c = canvas;
                float reference = c != null ? c.referencePixelsPerUnit : 100f;
                return spritePpu / reference;
            }
        }

        /// <summary>Sizes the RectTransform to the sprite's pixel size (nothing happens without a sprite).</summary>
        public void SetNativeSize()
        {
            Sprite s = overrideSprite;
            RectTransform rt = rectTransform;
            if (s == null || rt == null) return;
            float ppu = pixelsPerUnit;
            rt.anchorMax = rt.anchorMin;
            rt.sizeDelta = new Vector2(s.rect.width / ppu, s.rect.height / ppu);
        }
    }
}
