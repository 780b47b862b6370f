// Stand-in for UnityEngine.UI.ScrollRect: content inside a viewport, with real normalized positions worked out
// from both rectangles, velocity with inertia, Clamped movement, and onValueChanged(normalizedPosition) fired in
// LateUpdate whenever the content moved or either rectangle changed size (however it moved, as in Unity).
// Dragging by pointer is left to whatever pages the content (e.g. HorizontalScrollSnap), since no EventSystem runs.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }

        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        public RectTransform content;
        public RectTransform viewport;
        public bool horizontal = true;
        public bool vertical = true;
        public MovementType movementType = MovementType.Elastic;
        public float elasticity = 0.1f;
        public bool inertia = true;
        public float decelerationRate = 0.135f;
        public float scrollSensitivity = 1f;
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        [NonSerialized] Vector2 m_Velocity;
        [NonSerialized] bool m_HasPrev;
        [NonSerialized] Vector3 m_PrevContentPosition;
        [NonSerialized] Vector2 m_PrevContentSize;
        [NonSerialized] Vector2 m_PrevViewSize;

        /// <summary>The viewport, or this object's own RectTransform when none is set.</summary>
        protected RectTransform viewRect
        {
            get { return viewport != null ? viewport : transform as RectTransform; }
        }

        /// <summary>Content speed in viewport units per second; inertia slows it by decelerationRate per second.</summary>
        public Vector2 velocity
        {
            get { return m_Velocity; }
            set { m_Velocity = value; }
        }

        public Vector2 normalizedPosition
        {
            get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        /// <summary>0 with the content's left edge at the viewport's, 1 with its right edge at the viewport's.</summary>
        public float horizontalNormalizedPosition
        {
            get { return GetNormalizedPosition(0); }
            set { SetNormalizedPosition(value, 0); }
        }

        /// <summary>0 with the content's bottom edge at the viewport's, 1 with its top edge at the viewport's.</summary>
        public float verticalNormalizedPosition
        {
            get { return GetNormalizedPosition(1); }
            set { SetNormalizedPosition(value, 1); }
        }

        public void StopMovement()
        {
            m_Velocity = Vector2.zero;
        }

        static float Axis(Vector2 v, int axis) { return axis == 0 ? v.x : v.y; }

        static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : v.y; }

        // The content's rectangle in viewport-local coordinates.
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

        void SetNormalizedPosition(float value, int axis)
        {
            Vector2 viewMin, viewMax, contentMin, contentMax;
            if (!GetBounds(out viewMin, out viewMax, out contentMin, out contentMax)) return;
            float vMin = Axis(viewMin, axis), cMin = Axis(contentMin, axis);
            float hidden = (Axis(contentMax, axis) - cMin) - (Axis(viewMax, axis) - vMin);
            float delta = (vMin - value * hidden) - cMin;
            if (Math.Abs(delta) > 0.01f)
            {
                MoveContent(axis == 0 ? new Vector2(delta, 0f) : new Vector2(0f, delta));
            }
            if (axis == 0) m_Velocity = new Vector2(0f, m_Velocity.y);
            else m_Velocity = new Vector2(m_Velocity.x, 0f);
        }

        // Moves the content by a viewport-local offset.
        void MoveContent(Vector2 delta)
        {
            RectTransform view = viewRect;
            Vector3 d = new Vector3(delta.x, delta.y, 0f);
            if (content.parent == view)
            {
                content.localPosition = content.localPosition + d;
            }
            else
            {
                content.position = content.position + (view.TransformPoint(d) - view.TransformPoint(Vector3.zero));
            }
        }

        // How far the content must move (viewport-local) to lie within the viewport; a content smaller than the
        // viewport is kept where its pivot puts it.
        Vector2 ClampOffset()
        {
            Vector2 viewMin, viewMax, contentMin, contentMax;
            if (!GetBounds(out viewMin, out viewMax, out contentMin, out contentMax)) return Vector2.zero;
            float[] result = new float[2];
            for (int axis = 0; axis < 2; axis++)
            {
                if (axis == 0 ? !horizontal : !vertical) continue;
                float vMin = Axis(viewMin, axis), vMax = Axis(viewMax, axis);
                float cMin = Axis(contentMin, axis), cMax = Axis(contentMax, axis);
                float excess = (vMax - vMin) - (cMax - cMin);
                if (excess > 0f)
                {
                    float pivot = Axis(content.pivot, axis);
                    cMin -= excess * pivot;
                    cMax += excess * (1f - pivot);
                }
                if (cMin > vMin) result[axis] = vMin - cMin;
                else if (cMax < vMax) result[axis] = vMax - cMax;
            }
            return new Vector2(result[0], result[1]);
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

        protected virtual void LateUpdate()
        {
            if (content == null || viewRect == null) return;
            float dt = Time.unscaledDeltaTime;

            if (dt > 0f && m_Velocity != Vector2.zero)
            {
                if (!horizontal) m_Velocity = new Vector2(0f, m_Velocity.y);
                if (!vertical) m_Velocity = new Vector2(m_Velocity.x, 0f);
                if (inertia)
                {
                    Vector2 v = m_Velocity * (float)Math.Pow(decelerationRate, dt);
                    if (Math.Abs(v.x) < 1f) v = new Vector2(0f, v.y);
                    if (Math.Abs(v.y) < 1f) v = new Vector2(v.x, 0f);
                    MoveContent(m_Velocity * dt);
                    m_Velocity = v;
                }
                else
                {
                    m_Velocity = Vector2.zero;
                }
            }

            if (movementType == MovementType.Clamped)
            {
                Vector2 offset = ClampOffset();
                if (offset != Vector2.zero) MoveContent(offset);
            }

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
