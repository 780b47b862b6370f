// Stand-in for UnityEngine.Canvas and RenderMode. A root canvas fits its RectTransform to the screen as Unity
// does: rect = screen size; Overlay puts it at the screen centre in pixels, ScreenSpaceCamera (with a
// worldCamera) in front of that camera at the plane distance (100), scaled to fill its view.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
        public Camera worldCamera;

        const float PlaneDistance = 100f;

        bool isRootCanvas
        {
            get
            {
                for (Transform t = transform.parent; t != null; t = t.parent)
                {
                    if (t.GetComponent<Canvas>() != null) return false;
                }
                return true;
            }
        }

        void Awake() { FitToScreen(); }

        void OnEnable() { FitToScreen(); }

        void LateUpdate() { FitToScreen(); }

        void FitToScreen()
        {
            if (!isRootCanvas) return;
            RectTransform rt = transform as RectTransform;
            if (rt == null) return;
            Vector2 size = new Vector2(Screen.width, Screen.height);
            rt.pivot = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = size;

            Camera cam = worldCamera;
            if (renderMode == RenderMode.ScreenSpaceCamera && cam != null)
            {
                Transform ct = cam.transform;
                float viewHeight = cam.orthographic
                    ? cam.orthographicSize * 2f
                    : 2f * PlaneDistance * Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
                float s = viewHeight / size.y;
                rt.position = ct.position + ct.rotation * new Vector3(0f, 0f, PlaneDistance);
                rt.rotation = ct.rotation;
                rt.localScale = new Vector3(s, s, s);
            }
            else
            {
                rt.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
                rt.rotation = Quaternion.identity;
                rt.localScale = Vector3.one;
            }
        }
    }

    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1 }
}
