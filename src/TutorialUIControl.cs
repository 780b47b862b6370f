/*
 * Holds three tutorial prompt objects and shows at most one at a time. Each Show method first
 * hides all of them through the list built in Init, so Init must run before any Show or Hide call.
 */
using System.Collections.Generic;
using UnityEngine;


public class TutorialUIControl : MonocleBehaviour 
{

    public GameObject tutorialSwipeUp;
    public GameObject tutorialSwipeRight;
    public GameObject tutorialDoubleTap;

    List<GameObject> UIList;

    // Use this for initialization
    public void Init () 
    {
        UIList = new List<GameObject>();
        UIList.Add(tutorialSwipeRight);
        UIList.Add(tutorialSwipeUp);
        UIList.Add(tutorialDoubleTap);
        Initialize();
    }

    public void HideEverything()
    {
        for (int i = 0; i < UIList.Count; i++)
        {
            UIList[i].SetActive(false);
        }
    }

    public void ShowSwipeUp()
    {
        HideEverything();
        tutorialSwipeUp.SetActive(true);
    }

    public void ShowSwipeRight()
    {
        HideEverything();
        tutorialSwipeRight.SetActive(true);
    }

    public void ShowDoubleTap()
    {
        HideEverything();
        tutorialDoubleTap.SetActive(true);
    }

}
