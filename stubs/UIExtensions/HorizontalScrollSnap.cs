// Stand-in for UnityEngine.UI.Extensions.HorizontalScrollSnap (Unity UI Extensions): pages through the
// children of its content RectTransform, one page width apart.
// Pages are the transform children of the ScrollRect's content, laid out at
// x = i * page width; showing page i puts content's anchoredPosition.x at -i * page width, so
// CurrentPage is read back from where content is. The page width is pageWidth, or when that is 0 the
// width of this object's RectTransform. Paging is instant and raises _scroll_rect.onValueChanged with the
// normalised position, as a ScrollRect does when its content moves. A horizontal swipe (mouse press moved
// at least 100 pixels and released) while this is active goes to the next page (swipe left) or
// the previous one (swipe right).
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public ScrollRect _scroll_rect;

        /// <summary>The RectTransform whose children are the pages.</summary>
        private RectTransform content;

        /// <summary>Distance between pages; 0 means this object's own rect width.</summary>
        public float pageWidth;

        /// <summary>Horizontal travel, in screen pixels, for a press-and-release to count as a swipe.</summary>
        const float SwipeThreshold = 100f;

        private bool pressed;
        private Vector3 pressPosition;

        public int CurrentPage
        {
            get
            {
                int count = PageCount;
                if (count == 0)
                {
                    return 0;
                }
                int page = Mathf.RoundToInt(-content.anchoredPosition.x / PageWidth);
                return Mathf.Clamp(page, 0, count - 1);
            }
        }

        private int PageCount
        {
            get { return content == null ? 0 : content.childCount; }
        }

        private float PageWidth
        {
            get
            {
                if (pageWidth > 0f)
                {
                    return pageWidth;
                }
                RectTransform own = transform as RectTransform;
                float width = own == null ? 0f : own.rect.width;
                return width > 0f ? width : Screen.width;
            }
        }

        public void Init()
        {
            if (_scroll_rect == null)
            {
                _scroll_rect = GetComponent<ScrollRect>();
            }
            if (content == null && _scroll_rect != null)
            {
                content = _scroll_rect.content;
            }
            if (content == null)
            {
                Debug.LogError("HorizontalScrollSnap on " + name + " has no content to page");
                return;
            }
            DistributePages();
            GoToScreen(0);
        }

        /// <summary>Makes the object the last page; the page shown stays the same.</summary>
        public void AddChild(GameObject page)
        {
            if (content == null)
            {
                Init();
                if (content == null)
                {
                    return;
                }
            }
            int shown = CurrentPage;
            page.transform.SetParent(content, false);
            DistributePages();
            MoveTo(shown);
        }

        public void GoToScreen(int screenIndex)
        {
            if (PageCount == 0)
            {
                return;
            }
            MoveTo(Mathf.Clamp(screenIndex, 0, PageCount - 1));
        }

        private void MoveTo(int page)
        {
            if (PageCount == 0)
            {
                return;
            }
            Vector2 position = content.anchoredPosition;
            content.anchoredPosition = new Vector2(-page * PageWidth, position.y);
            if (_scroll_rect != null)
            {
                _scroll_rect.onValueChanged.Invoke(NormalizedPosition());
            }
        }

        private Vector2 NormalizedPosition()
        {
            int count = PageCount;
            if (count <= 1)
            {
                return new Vector2(0f, 0f);
            }
            return new Vector2(Mathf.Clamp01(-content.anchoredPosition.x / ((count - 1) * PageWidth)), 0f);
        }

        private void DistributePages()
        {
            float width = PageWidth;
            for (int i = 0; i < content.childCount; i++)
            {
                Transform child = content.GetChild(i);
                RectTransform rect = child as RectTransform;
                if (rect != null)
                {
                    rect.anchoredPosition = new Vector2(i * width, 0f);
                }
                else
                {
                    child.localPosition = new Vector3(i * width, 0f, child.localPosition.z);
                }
            }
            content.sizeDelta = new Vector2(content.childCount * width, content.sizeDelta.y);
        }

        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                pressed = true;
                pressPosition = Input.mousePosition;
            }
            else if (pressed && Input.GetMouseButtonUp(0))
            {
                pressed = false;
                Vector3 delta = Input.mousePosition - pressPosition;
                if (content != null && Mathf.Abs(delta.x) >= SwipeThreshold && Mathf.Abs(delta.x) > Mathf.Abs(delta.y))
                {
                    GoToScreen(CurrentPage + (delta.x < 0f ? 1 : -1));
                }
            }
        }

        void OnDisable()
        {
            pressed = false;
        }
    }
}
