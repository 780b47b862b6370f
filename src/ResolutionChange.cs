/*
 * Sorts the screen into a Resolution and tells the listeners of onResolutionChange. It checks on
 * every frame and reports when the shape changes, and also on the first frame after a listener is
 * added, so listeners that subscribe in Awake, Start or Init all hear the current shape once.
 */
using UnityEngine;

public class ResolutionChange : MonocleBehaviour
{
    public delegate void OnResolutionChange(Resolution r);

    private OnResolutionChange listeners;
    private bool hasCurrent;
    private bool hasNewListener;

    [HideInInspector]
    public Resolution current;

    public event OnResolutionChange onResolutionChange
    {
        add
        {
            listeners += value;
            hasNewListener = true;
        }
        remove
        {
            listeners -= value;
        }
    }

    void Update()
    {
        Resolution r = GetResolution(Screen.width, Screen.height);

        if (hasCurrent && r == current && !hasNewListener)
        {
            return;
        }

        current = r;
        hasCurrent = true;
        hasNewListener = false;

        if (listeners != null)
        {
            listeners(r);
        }
    }

    /// <summary>
    /// 1080x1920 is ORIGINAL, 1125x2436 iPhoneX, 1536x2048 PORTRAIT, 1920x1080 _1920x1080 and
    /// 2048x1536 LANDSCAPE.
    /// </summary>
    public static Resolution GetResolution(int width, int height)
    {
        if (width > height)
        {
            float wide = (float)width / height;
            return Mathf.Abs(wide - 16f / 9f) < 0.05f ? Resolution._1920x1080 : Resolution.LANDSCAPE;
        }

        float tall = (float)height / Mathf.Max(width, 1);

        if (tall >= 2f)
        {
            return Resolution.iPhoneX;
        }

        return Mathf.Abs(tall - 16f / 9f) < 0.05f ? Resolution.ORIGINAL : Resolution.PORTRAIT;
    }
}
