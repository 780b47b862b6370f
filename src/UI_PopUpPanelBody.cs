/*
 * Shows a star player's picture in the popup and hands that player's button sprite path and id to
 * the loader, which uses them when a slot is chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_PopUpPanelBody : MonoBehaviour {

	public Image _playerImage;
	public UI_StarPlayerLoader starLoader;

	public void UpdateBody (string newSprite, string buttonString, int id) {
		_playerImage.sprite = Resources.Load<Sprite>(newSprite);
		starLoader.UpdateCurrentButtonImage(buttonString, id);
	}
}
