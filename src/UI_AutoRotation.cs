/*
 * Switches three UI lists between a horizontal row layout and a vertical column layout whenever
 * the screen changes between landscape and portrait. Update compares Screen.width and
 * Screen.height every frame and starts one of two coroutines. Each branch clears its own flag and
 * re-arms the other, so each coroutine runs once per orientation change rather than every frame.
 * Each coroutine removes the opposite layout group, waits until the end of the frame, adds the new
 * group, then positions, sizes, spaces and pads every list. Start must run before either
 * coroutine, because both use the RectTransforms it caches.
 */
using UnityEngine;

public class UI_AutoRotation : MonoBehaviour {

    public GameObject list1;
    public GameObject list2;
    public GameObject list3;

    /// <summary>
    /// Offsets shared by both layouts: they are y positions in landscape and x positions in
    /// portrait. Portrait uses them in reverse order, so list1 ends up at -120 and list3 at 120.
    /// </summary>
    int[] pos = { 120, 0, -120 };
    /// <summary>
    /// Both flags start true, so the first Update applies whichever layout matches the screen. A
    /// square screen, where width equals height, matches neither branch and changes nothing.
    /// </summary>
    bool canTurnHorizontal = true;
    bool canTurnVertical = true;

    UnityEngine.UI.HorizontalLayoutGroup list1HorizantalGroup;
    UnityEngine.UI.HorizontalLayoutGroup list2HorizantalGroup;
    UnityEngine.UI.HorizontalLayoutGroup list3HorizantalGroup;

    UnityEngine.UI.VerticalLayoutGroup list1VerticalGroup;
    UnityEngine.UI.VerticalLayoutGroup list2VerticalGroup;
    UnityEngine.UI.VerticalLayoutGroup list3VerticalGroup;

    RectTransform list1RectTransform;
    RectTransform list2RectTransform;
    RectTransform list3RectTransform;

    void Start()
    {
        list1RectTransform = list1.GetComponent<RectTransform>();
        list2RectTransform = list2.GetComponent<RectTransform>();
        list3RectTransform = list3.GetComponent<RectTransform>();
    }

    void Update()
    {
        if (canTurnHorizontal && Screen.width > Screen.height)
        {
            canTurnHorizontal = false;
            canTurnVertical = true;
            StartCoroutine(HorizontalRotation());
        }
        else if (canTurnVertical && Screen.height > Screen.width)
        {
            canTurnVertical = false;
            canTurnHorizontal = true;
            StartCoroutine(VerticalRotation());
        }
    }


    System.Collections.IEnumerator VerticalRotation()
    {
        if (list1.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>() != null)
        {
            Destroy(list1.gameObject.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>());
        }

        if (list2.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>() != null)
        {
            Destroy(list2.gameObject.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>());
        }

        if (list3.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>() != null)
        {
            Destroy(list3.gameObject.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>());
        }

        // Destroy removes components only after the current frame's update, and a GameObject
        // cannot hold two layout groups at once. The wait lets the old group go before the new one
        // is added.
        yield return new WaitForEndOfFrame();

        list1.AddComponent<UnityEngine.UI.VerticalLayoutGroup>();
        list2.AddComponent<UnityEngine.UI.VerticalLayoutGroup>();
        list3.AddComponent<UnityEngine.UI.VerticalLayoutGroup>();

        // Portrait sets the lists side by side as 50x310 columns at x = -120, 0 and 120 (list1 to
        // list3), with y reset to 0.
        list1RectTransform.transform.localPosition = new Vector3(pos[2], 0, 0);
        list2RectTransform.transform.localPosition = new Vector3(pos[1], 0, 0);
        list3RectTransform.transform.localPosition = new Vector3(pos[0], 0, 0);
        list1RectTransform.sizeDelta = new Vector2(50, 310);
        list2RectTransform.sizeDelta = new Vector2(50, 310);
        list3RectTransform.sizeDelta = new Vector2(50, 310);
        

        // The cached group fields are refetched on every switch, so the settings below reach the
        // components just added rather than destroyed ones.
        list1VerticalGroup = list1.GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        list2VerticalGroup = list2.GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        list3VerticalGroup = list3.GetComponent<UnityEngine.UI.VerticalLayoutGroup>();

        list1VerticalGroup.spacing = 10;
        list2VerticalGroup.spacing = 10;
        list3VerticalGroup.spacing = 10;

        list1VerticalGroup.padding.top = 20;
        list2VerticalGroup.padding.top = 20;
        list3VerticalGroup.padding.top = 20;
    }

    System.Collections.IEnumerator HorizontalRotation()
    {
        if (list1.GetComponent<UnityEngine.UI.VerticalLayoutGroup>() != null)
        {
            Destroy(list1.GetComponent<UnityEngine.UI.VerticalLayoutGroup>());
        }

        if (list2.GetComponent<UnityEngine.UI.VerticalLayoutGroup>() != null)
        {
            Destroy(list2.GetComponent<UnityEngine.UI.VerticalLayoutGroup>());
        }

        if (list3.GetComponent<UnityEngine.UI.VerticalLayoutGroup>() != null)
        {
            Destroy(list3.GetComponent<UnityEngine.UI.VerticalLayoutGroup>());
        }

        yield return new WaitForEndOfFrame();

        list1.AddComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        list2.AddComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        list3.AddComponent<UnityEngine.UI.HorizontalLayoutGroup>();

        // Landscape stacks the lists as 310x50 rows at y = 120, 0 and -120, with list1 on top and
        // x reset to 0.
        list1RectTransform.transform.localPosition = new Vector3(0, pos[0], 0);
        list2RectTransform.transform.localPosition = new Vector3(0, pos[1], 0);
        list3RectTransform.transform.localPosition = new Vector3(0, pos[2], 0);
        list1RectTransform.sizeDelta = new Vector2(310, 50);
        list2RectTransform.sizeDelta = new Vector2(310, 50);
        list3RectTransform.sizeDelta = new Vector2(310, 50);


        list1HorizantalGroup = list1.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        list2HorizantalGroup = list2.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        list3HorizantalGroup = list3.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();

        list1HorizantalGroup.spacing = 10;
        list2HorizantalGroup.spacing = 10;
        list3HorizantalGroup.spacing = 10;

        list1HorizantalGroup.padding.left = 20;
        list2HorizantalGroup.padding.left = 20;
        list3HorizantalGroup.padding.left = 20;
    }




}
