/*
 * Builds one page of jersey and shorts buttons for a single model. Init takes sprite dictionaries
 * from the PlayerTextureData and paints each jersey button with a locked or unlocked sprite
 * according to an unlock array. Button clicks are re-raised as the onJerseySelect and
 * onShortsSelect events, carrying the button number. Two overlays mark the selected buttons, and
 * FadeTo sets the page's alpha and interactivity while showing or hiding both overlays.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Carries the button number given by the UI click handler.
/// </summary>
public delegate void OnJerseyButtonClick(int n);

public class UX_JerseySet : MonocleBehaviour
{
    private CanvasGroup canvasGroup;
    public event OnJerseyButtonClick onJerseySelect;
    public event OnJerseyButtonClick onShortsSelect;

    public List<Image> jerseyButtons;
    public List<Image> shortsButtons;
    public Image jerseySelectedOverlay;
    public Image shortsSelectedOverlay;
    public Text jerseyTextTitle;
    public Text shortsTextTitle;

    private SpriteDictionary jerseyButtonTextures;
    private SpriteDictionary jerseyButtonTexturesUnlocked;
    private SpriteDictionary shortsButtonTextures;
    /// <summary>
    /// Per-jersey unlock flags; 0 selects the locked sprite.
    /// </summary>
    private int[] data;


    public void Init(int modelNumber, PlayerTextureData d, int[] dataSet = null) {
        canvasGroup = GetComponent<CanvasGroup>();

        jerseyButtonTextures = d.jerseyButtons;
        jerseyButtonTexturesUnlocked = d.jerseyButtonsUnlocked;
        shortsButtonTextures = d.shortButtons;
        data = dataSet;

        SetButtonTextures();

        Initialize();
    }

    public void OnJerseyButton(int n) {
        if(onJerseySelect != null) {
            onJerseySelect(n);
        }
    }

    public void UpdateJerseys(int[] dataSet = null) {
        data = dataSet;
        SetButtonTextures();
    }

    public void OnShortsButton(int n) {
        if (onShortsSelect != null) {
            onShortsSelect(n);
        }
    }

    private void SetButtonTextures() {
        for (int i = 0; i < jerseyButtons.Count; i++) {
            Sprite s = null;
            // With null data every jersey shows the unlocked sprite. Otherwise data needs at least
            // one entry per jersey button. Keys are one-based, so index 0 reads "Button1".
            if (data != null && data[i] == 0) {
                s = jerseyButtonTextures["Button" + (i + 1)];
            } else {
                s = jerseyButtonTexturesUnlocked["Button" + (i + 1)];
            }
            jerseyButtons[i].sprite = s;
        }

        for (int i = 0; i < shortsButtons.Count; i++) {
            Sprite s = shortsButtonTextures["Button" + (i + 1)];
            shortsButtons[i].sprite = s;
        }
    }

    public void FadeTo(float a, bool active) {
        // Calls before Init has initialized the page are ignored, because canvasGroup is not yet
        // fetched.
        if (!initialized) {
            return;
        }
        canvasGroup.alpha = a;
        canvasGroup.interactable = active;
        if (active) {
            OnActivate();
        } else {
            OnDeactivate();
        }
    }

    public void SetSelectedJerseyButton(int i) {
        // Indices are zero-based, and a negative index hides the overlay instead of moving it.
        if(i < 0) {
            jerseySelectedOverlay.gameObject.SetActive(false);
            return;
        }

        Image img = jerseyButtons[i];
        jerseySelectedOverlay.gameObject.SetActive(true);
        // The overlay is moved to the button's world position, so the two need not share a parent.
        jerseySelectedOverlay.rectTransform.position = img.rectTransform.position;
    }

    public void SetSelectedShortsButton(int i) {
        if (i < 0) {
            shortsSelectedOverlay.gameObject.SetActive(false);
            return;
        }

        Image img = shortsButtons[i];
        shortsSelectedOverlay.gameObject.SetActive(true);
        shortsSelectedOverlay.rectTransform.position = img.rectTransform.position;
    }

    private void OnActivate() {
        jerseySelectedOverlay.gameObject.SetActive(true);
        shortsSelectedOverlay.gameObject.SetActive(true);
    }

    private void OnDeactivate() {
        jerseySelectedOverlay.gameObject.SetActive(false);
        shortsSelectedOverlay.gameObject.SetActive(false);
    }
}
