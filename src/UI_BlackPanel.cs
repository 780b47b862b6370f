/*
 * Shows or hides this panel together with its main menu button as one unit, through two
 * parameterless methods that can be hooked to events or buttons.
 */
using UnityEngine;

public class UI_BlackPanel : MonoBehaviour {

    public GameObject mainMenuButton;
	
    void ToggleGameObject(bool em) {
        mainMenuButton.SetActive(em);
        gameObject.SetActive(em);
    }

    public void activeGameObject() {
        ToggleGameObject(true);
    }

    public void deactiveGameObject() {
        ToggleGameObject(false);
    }
}
