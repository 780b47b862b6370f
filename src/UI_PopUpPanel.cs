/*
 * Shows or hides its own game object, passing the bool straight to SetActive.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UI_PopUpPanel : MonoBehaviour {

	public void Button_ToggleGameObject(bool em){
		this.gameObject.SetActive(em);
	}
}
