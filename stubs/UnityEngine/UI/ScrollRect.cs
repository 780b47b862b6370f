// Stand-in for UnityEngine.UI.ScrollRect: content inside this object's rect, with real normalized positions
// worked out from both rectangles, and onValueChanged(normalizedPosition) fired in LateUpdate whenever the
// content moved or either rectangle changed size (however it moved, as in Unity). Dragging by pointer is left
// to whatever pages the content (e.g. HorizontalScrollSnap), since no EventSystem runs.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        public RectTransform content;
        /// <summary>
        /// Nothing in this stub reads horizontal or vertical; in Unity they choose the axes along
        /// which the content can scroll.
        /// </summary>
        public bool horizontal = true;
        public bool vertical = true;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        [NonSerialized] bool m_HasPrev;
        [NonSerialized] Vector3 m_PrevContentPosition;
        [NonSerialized] Vector2 m_PrevContentSize;
        [NonSerialized] Vector2 m_PrevViewSize;

        /// <summary>
        /// Always this object's own RectTransform; Unity's ScrollRect uses its viewport field when
        /// one is set and falls back to its own rect only otherwise.
        /// </summary>
        RectTransform viewRect { get { return transform as RectTransform; } }

        /// <summary>Per axis: 0 with the content's left (bottom) edge at the view's, 1 with its right (top) edge there.</summary>
        public Vector2 normalizedPosition
        {
            // Only a getter here; in Unity, setting normalizedPosition also moves the content.
            get { return new Vector2(GetNormalizedPosition(0), GetNormalizedPosition(1)); }
        }

        static float Axis(Vector2 v, int axis) { return axis == 0 ? v.x : v.y; }

        // The content's rectangle in view-local coordinates.
        bool GetBounds(out Vector2 viewMin, out Vector2 viewMax, out Vector2 contentMin, out Vector2 contentMax)
        {
            viewMin = viewMax = contentMin = contentMax = Vector2.zero;
            RectTransform view = viewRect;
            if (content == null || view == null) return false;
            Rect vr = view.rect;
            viewMin = new Vector2(vr.xMin, vr.yMin);
            viewMax = new Vector2(vr.xMax, vr.yMax);

            Rect cr = content.rect;
            Vector3[] corners =
            {
                new Vector3(cr.xMin, cr.yMin, 0f), new Vector3(cr.xMin, cr.yMax, 0f),
                new Vector3(cr.xMax, cr.yMax, 0f), new Vector3(cr.xMax, cr.yMin, 0f)
            };
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (Vector3 c in corners)
            {
                Vector3 p = view.InverseTransformPoint(content.TransformPoint(c));
                minX = Math.Min(minX, p.x);
                minY = Math.Min(minY, p.y);
                maxX = Math.Max(maxX, p.x);
                maxY = Math.Max(maxY, p.y);
            }
            contentMin = new Vector2(minX, minY);
            contentMax = new Vector2(maxX, maxY);
            return true;
        }

        float GetNormalizedPosition(int axis)
        {
            Vector2 viewMin, viewMax, contentMin, contentMax;
            if (!GetBounds(out viewMin, out viewMax, out contentMin, out contentMax)) return 0f;
            float vMin = Axis(viewMin, axis), cMin = Axis(contentMin, axis);
            float hidden = (Axis(contentMax, axis) - cMin) - (Axis(viewMax, axis) - vMin);
            if (hidden <= 0f) return vMin > cMin + 0.001f ? 1f : 0f;
            return (vMin - cMin) / hidden;
        }

        void OnEnable()
        {
            RememberState();
        }

        void RememberState()
        {
            if (content == null || viewRect == null)
            {
                m_HasPrev = false;
                return;
            }
            m_PrevContentPosition = content.localPosition;
            m_PrevContentSize = content.rect.size;
            m_PrevViewSize = viewRect.rect.size;
            m_HasPrev = true;
        }

        void LateUpdate()
        {
            if (content == null || viewRect == null) return;
            bool changed = !m_HasPrev
                || content.localPosition != m_PrevContentPosition
                || content.rect.size != m_PrevContentSize
                || viewRect.rect.size != m_PrevViewSize;
            if (changed)
            {
                RememberState();
                onValueChanged.Invoke(normalizedPosition);
            }
        }
    }
}
