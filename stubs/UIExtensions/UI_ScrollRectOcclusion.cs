// Stand-in for UnityEngine.UI.Extensions.UI_ScrollRectOcclusion (Unity UI Extensions): hides the items
// of a ScrollRect's content that lie outside the visible area, checked each time the ScrollRect scrolls.
// Awake finds the ScrollRect on this object, reads the items (the content's children) through the
// virtual GetItems, works out the margins (half this rect's size plus one item's size) and listens to
// onValueChanged with the virtual OnScroll. On the first scroll it switches off the content's layout
// groups so hiding items does not reflow the others.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    public class UI_ScrollRectOcclusion : MonoBehaviour
    {
        protected ScrollRect _scrollRect;
        protected List<RectTransform> items = new List<RectTransform>();
        protected bool _isVertical;
        protected bool _isHorizontal;
        protected float _disableMarginX;
        protected float _disableMarginY;
        protected bool hasDisabledGridComponents;

        void Awake()
        {
            _scrollRect = GetComponent<ScrollRect>();
            if (_scrollRect == null)
            {
                Debug.LogError("UI_ScrollRectOcclusion on " + name + " needs a ScrollRect on the same object");
                return;
            }
            _isVertical = _scrollRect.vertical;
            _isHorizontal = _scrollRect.horizontal;
            GetItems();

            RectTransform own = transform as RectTransform;
            Rect area = own == null ? new Rect(0f, 0f, 0f, 0f) : own.rect;
            Vector2 itemSize = items.Count > 0 ? items[0].sizeDelta : Vector2.zero;
            _disableMarginX = area.width / 2f + itemSize.x;
            _disableMarginY = area.height / 2f + itemSize.y;

            _scrollRect.onValueChanged.AddListener(OnScroll);
        }

        /// <summary>Reads the items: every RectTransform child of the ScrollRect's content.</summary>
        protected virtual void GetItems()
        {
            items.Clear();
            RectTransform content = _scrollRect == null ? null : _scrollRect.content;
            if (content == null)
            {
                return;
            }
            for (int i = 0; i < content.childCount; i++)
            {
                RectTransform item = content.GetChild(i) as RectTransform;
                if (item != null)
                {
                    items.Add(item);
                }
            }
        }

        /// <summary>Switches off the content's layout groups, once.</summary>
        protected void DisableGridComponents()
        {
            RectTransform content = _scrollRect == null ? null : _scrollRect.content;
            if (content != null)
            {
                foreach (LayoutGroup group in content.GetComponents<LayoutGroup>())
                {
                    group.enabled = false;
                }
            }
            hasDisabledGridComponents = true;
        }

        /// <summary>Shows the items within the margins of this rect's centre and hides the others.</summary>
        public virtual void OnScroll(Vector2 pos)
        {
            if (!hasDisabledGridComponents)
            {
                DisableGridComponents();
            }
            for (int i = 0; i < items.Count; i++)
            {
                Vector3 local = _scrollRect.transform.InverseTransformPoint(items[i].position);
                bool outside = false;
                if (_isVertical && (local.y < -_disableMarginY || local.y > _disableMarginY))
                {
                    outside = true;
                }
                if (_isHorizontal && (local.x < -_disableMarginX || local.x > _disableMarginX))
                {
                    outside = true;
                }
                items[i].gameObject.SetActive(!outside);
            }
        }
    }
}
