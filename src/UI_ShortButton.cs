/*
 * Keeps a highlight icon over the chosen shorts button and lets callers replace any button's
 * sprite by index.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UI_ShortButton : MonoBehaviour {

	public List<Image> shortButtons;
	public RectTransform selectedIcon;

	public void changeShortSelectIcon (int buttonSelected) {
		// buttonSelected indexes shortButtons directly, so it must be within the list's range.
		selectedIcon.transform.position = shortButtons[buttonSelected].transform.position; 
	}

	public void ChangeShortButtonImage(int i, Sprite sprite){
		shortButtons[i].sprite = sprite;
	}


}
