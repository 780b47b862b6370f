/*
 * Extends the scroll-rect occlusion helper to collect each item's CanvasGroup and to activate
 * items by position. On every scroll it disables the grid layout components once. Then, for each
 * item, it converts the item's world position into the scroll rect's local space and deactivates
 * the item when it lies beyond the margins on the scrolling axes.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI.Extensions;

public class UX_ScrollAlpha : UI_ScrollRectOcclusion
{
    protected List<CanvasGroup> list = new List<CanvasGroup>();

    protected override void GetItems() {
        base.GetItems();
        for (int i = 0; i < items.Count; i++) {
            list.Add(items[i].GetComponent<CanvasGroup>());
        }
    }

    public override void OnScroll(Vector2 pos) {
        if (!hasDisabledGridComponents) {
            DisableGridComponents();
        }

        for (int i = 0; i < items.Count; i++) {
            if (_isVertical && _isHorizontal) {
                // Scrolling on both axes keeps an item active only when it lies within plus or
                // minus the margin on X and on Y.
                if (_scrollRect.transform.InverseTransformPoint(items[i].position).y < -_disableMarginY || _scrollRect.transform.InverseTransformPoint(items[i].position).y > _disableMarginY || _scrollRect.transform.InverseTransformPoint(items[i].position).x < -_disableMarginX || _scrollRect.transform.InverseTransformPoint(items[i].position).x > _disableMarginX) {
                    items[i].gameObject.SetActive(false);
                } else {
                    items[i].gameObject.SetActive(true);
                }
            } else {
                // With a single axis only that axis is tested; with neither, item activity is left
                // unchanged.
                if (_isVertical) {
                    if (_scrollRect.transform.InverseTransformPoint(items[i].position).y < -_disableMarginY || _scrollRect.transform.InverseTransformPoint(items[i].position).y > _disableMarginY) {
                        items[i].gameObject.SetActive(false);
                    } else {
                        items[i].gameObject.SetActive(true);
                    }
                }
                if (_isHorizontal) {
                    // For example, with _disableMarginX 500, an item at local x 520 is deactivated
                    // and one at x 480 is activated.
                    if (_scrollRect.transform.InverseTransformPoint(items[i].position).x < -_disableMarginX || _scrollRect.transform.InverseTransformPoint(items[i].position).x > _disableMarginX) {
                        items[i].gameObject.SetActive(false);
                    } else {
                        items[i].gameObject.SetActive(true);
                    }
                }
            }
        }
    }
}
