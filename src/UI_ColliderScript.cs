/*
 * When a "UIModel" object enters this trigger, the script clones it into the main player's place
 * under the same parent and hides the original. It then applies the selected jersey and shorts
 * textures to both the clone and the hidden original. Each new entry re-shows the previous
 * original and destroys the previous clone, so at most one clone exists. The selected indices
 * carry over from model to model. ChangeJersey and ChangeShorts use the references set during the
 * most recent entry.
 */
using UnityEngine;
using System.Collections.Generic;

using DG.Tweening;

public class UI_ColliderScript : MonoBehaviour {

    public UI_JerseyPanelScript jerseyPanelScript;
    public GameObject mainPlayer;

    GameObject _lastGameObject;
    UI_ModelScipt _lastModel;

    Quaternion temRotation;
    Vector3 temPosition = Vector3.zero;

    GameObject _other;
    UI_ModelScipt _otherModel;

    List<Renderer> rendJersey;
    Renderer rendShort;

    int selectJersery;
    int selectShort;

    void Start() {

        // The main player's starting pose is captured once, and every clone spawns at this pose.
        temPosition = mainPlayer.transform.position;
        temRotation = mainPlayer.transform.rotation;

    }

    void OnTriggerEnter(Collider collider) {

        if (collider.tag == "UIModel") { // to eliminate Wall

            if (_lastGameObject != null)
                _lastGameObject.SetActive(true);


            if (_other != null) // to eliminate last clone
                Destroy(_other.gameObject);

            _other = Instantiate(collider.gameObject, temPosition, temRotation);

            _otherModel = _other.GetComponent<UI_ModelScipt>();

            // The current selection is copied onto the clone before UpdateUI, so the panel
            // reflects the new model with the same choices.
            _otherModel.buttonSelectedJersey = selectJersery;
            _otherModel.buttonSelectedShorts = selectShort;

            jerseyPanelScript.UpdateUI(_otherModel.id, _otherModel.buttonSelectedJersey, _otherModel.buttonSelectedShorts);

            _other.transform.parent = mainPlayer.transform.parent;
            // Retagging the clone makes this trigger's tag checks ignore it.
            _other.tag = "Untagged";

            rendJersey = _otherModel.upperPart;
            rendShort = _otherModel.lowerPart;

            // The clone pops from scale 60 to 80 over 0.4 s. Any tween already on its transform is
            // killed first so the two do not compete.
            _other.transform.DOKill();
            _other.transform.localScale = new Vector3(60, 60, 60);
            _other.transform.DOScale(new Vector3(80, 80, 80), .4f);

            _lastGameObject = collider.gameObject;
            _lastModel = _lastGameObject.GetComponent<UI_ModelScipt>();

            // The original stays hidden while its clone is shown and is re-enabled on the next
            // entry.
            collider.gameObject.SetActive(false);

            ChangeJersey(selectJersery);
            ChangeShorts(selectShort);

        }

    }


    void OnTriggerExit(Collider collider) {

        if (collider.tag == "UIModel") { // to eliminate Wall
            // An exiting model tweens its scale to 1.732051 on each axis over 0.4 s.
            collider.transform.DOScale(new Vector3(1.732051f, 1.732051f, 1.732051f), .4f);
        }
    }

    /// <summary>
    /// The loop walks the clone's renderer count and writes the same ramp texture to the matching
    /// index of the original's upperPart. Reading Renderer.material gives each renderer its own
    /// material instance.
    /// </summary>
    public void ChangeJersey(int jersey) {

        _otherModel.buttonSelectedJersey = jersey;
        _lastModel.buttonSelectedJersey = jersey;

        selectJersery = jersey;
        Texture2D tempTex = jerseyPanelScript.UpdateJerseyTexture(jersey);

        for (int i = 0; i < rendJersey.Count; i++) {
            rendJersey[i].material.SetTexture("_ColorRamp", tempTex);
            _lastModel.upperPart[i].material.SetTexture("_ColorRamp", tempTex);
        }
    }
    /// <summary>
    /// This works like ChangeJersey but for the single lower-part renderer on the clone and on the
    /// original.
    /// </summary>
    public void ChangeShorts(int shorts) {

        _otherModel.buttonSelectedShorts = shorts;
        _lastModel.buttonSelectedShorts = shorts;

        selectShort = shorts;
        Texture tempTex = jerseyPanelScript.UpdateShortsTexture(shorts);

        rendShort.material.SetTexture("_ColorRamp", tempTex);

        _lastModel.lowerPart.material.SetTexture("_ColorRamp", tempTex);
    }
}
