// Stand-in for UnityEngine.Sprite: a rectangle of a texture with a pivot, made by Sprite.Create (or blank, for a
// missing art asset).
namespace UnityEngine
{
    public class Sprite : Object
    {
        Texture2D m_Texture;
        Rect m_Rect;
        Vector2 m_NormalizedPivot = new Vector2(0.5f, 0.5f);
        float m_PixelsPerUnit = 100f;

        /// <summary>A blank sprite with no texture (what a missing art asset loads as).</summary>
        public Sprite() { }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        /// <param name="pivot">Normalized (0..1) within rect.</param>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite
            {
                m_Texture = texture,
                m_Rect = rect,
                m_NormalizedPivot = pivot,
                m_PixelsPerUnit = pixelsPerUnit
            };
        }

        public Texture2D texture { get { return m_Texture; } }

        public Rect rect { get { return m_Rect; } }

        public Rect textureRect { get { return m_Rect; } }

        /// <summary>The pivot in pixels from the rect's bottom-left corner, as Unity reports it.</summary>
        public Vector2 pivot { get { return new Vector2(m_NormalizedPivot.x * m_Rect.width, m_NormalizedPivot.y * m_Rect.height); } }

        public float pixelsPerUnit { get { return m_PixelsPerUnit; } }
    }
}
