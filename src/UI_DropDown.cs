/*
 * Toggles between two objects so that exactly one is shown. Every enable resets to DropDown
 * visible and DropUP hidden.
 */
using UnityEngine;

public class UI_DropDown : MonoBehaviour {

    public GameObject DropDown;
    public GameObject DropUP;
    
    private void OnEnable()
    {
        DropUpButton();
    }

    public void DropDownButton()
    {
        DropDown.SetActive(false);
        DropUP.SetActive(true);
    }

    public void DropUpButton()
    {
        DropUP.SetActive(false);
        DropDown.SetActive(true);
    }
}
