// Stand-in for UnityEngine.Camera: real perspective and orthographic projection from the camera's transform,
// fieldOfView / orthographicSize, its viewport rect and Screen.width/height. Looks along its local +z.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;

        /// <summary>Viewport rectangle, normalized to the screen.</summary>
        public Rect rect = new Rect(0f, 0f, 1f, 1f);

        public int pixelWidth { get { return Math.Max(1, (int)Math.Round(Screen.width * rect.width)); } }

        public int pixelHeight { get { return Math.Max(1, (int)Math.Round(Screen.height * rect.height)); } }

        /// <summary>Width over height of the pixel rect.</summary>
        public float aspect { get { return (float)pixelWidth / pixelHeight; } }

        // Camera space: x right, y up, z forward, in world units.
        Vector3 ToCamera(Vector3 world)
        {
            return Quaternion.Inverse(transform.rotation) * (world - transform.position);
        }

        Vector3 FromCamera(Vector3 local)
        {
            return transform.position + transform.rotation * local;
        }

        float HalfHeightAt(float z)
        {
            return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = ToCamera(position);
            float halfH = HalfHeightAt(p.z);
            float halfW = halfH * aspect;
            if (halfH == 0f) return new Vector3(0.5f, 0.5f, p.z);
            return new Vector3(0.5f + 0.5f * p.x / halfW, 0.5f + 0.5f * p.y / halfH, p.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfH = HalfHeightAt(position.z);
            float halfW = halfH * aspect;
            return FromCamera(new Vector3((position.x * 2f - 1f) * halfW, (position.y * 2f - 1f) * halfH, position.z));
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            return new Vector3(rect.x * Screen.width + position.x * pixelWidth, rect.y * Screen.height + position.y * pixelHeight, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3((position.x - rect.x * Screen.width) / pixelWidth, (position.y - rect.y * Screen.height) / pixelHeight, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        /// <summary>position.z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }
    }
}
