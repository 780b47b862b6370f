/*
 * Shows or hides the star player panel, and can separately turn off both the click handling and
 * the image of its close button.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_StarPlayerPanel : MonoBehaviour {

	public Transform _closeButton;
	public void Button_ToggleGameObject(bool em){
		this.gameObject.SetActive(em);
	}

	public void Button_ToggleCloseButton (bool em) {
		_closeButton.GetComponent<Button>().enabled = em;
		_closeButton.GetComponent<Image>().enabled = em;
	}
}
