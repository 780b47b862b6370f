/*
 * Keeps a selection marker over the chosen jersey button by copying that button's world position,
 * and lets callers swap a button's sprite by index. Both indices must lie within jerseyButtons.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class UI_JerseyButton : MonoBehaviour {

    public List<UnityEngine.UI.Image> jerseyButtons;
    public RectTransform selectedIcon;

    public void changeJerseySelectIcon(int buttonSelected) {

        selectedIcon.transform.position = jerseyButtons[buttonSelected].transform.position;
        
    }

    public void ChangeJerseyButtonImage(int i,Sprite sprite)
    {
        jerseyButtons[i].sprite = sprite;
    }
}
