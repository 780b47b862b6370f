/*
 * StarPlayerButton holds one star player's button image, two resource paths and an id.
 * UI_StarPlayerButton loads the button sprite on Start, and on press sends the portrait path,
 * button path and id to the popup body.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]

public class StarPlayerButton{

	public Image Button;
	public string ButtonImage;
	public string StarPlyerImage;
	public int id;
}
public class UI_StarPlayerButton : MonoBehaviour {

	public UI_PopUpPanelBody bodyPanel;
	public StarPlayerButton starPlayerDetails;


	// Use this for initialization
	public void Start () {
		starPlayerDetails.Button.sprite = Resources.Load<Sprite>(starPlayerDetails.ButtonImage);
	}
	
	public void StarButton () {
		// The body passes the button path and id on to UI_StarPlayerLoader, which holds them until
		// a slot is pressed.
		bodyPanel.UpdateBody(starPlayerDetails.StarPlyerImage, starPlayerDetails.ButtonImage, starPlayerDetails.id);
	}
}
