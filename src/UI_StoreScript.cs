/*
 * Shows or hides the store object by passing the bool to SetActive.
 */
using UnityEngine;

public class UI_StoreScript : MonoBehaviour {

	public void Button_ToggleGameObject(bool em){
		this.gameObject.SetActive(em);
	}
}
