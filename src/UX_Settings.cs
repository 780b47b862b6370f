/*
 * Runs the settings panel. Init ties the sound, shadow and reminder toggles to their GameStorage
 * flags and applies the stored values at once. The panel also runs a restore-purchases flow that
 * shows a connecting panel, and lays out its button grid again whenever the resolution changes.
 * Show and Hide save and restore mainDirector.currentUI the same way the main menu does. Start and
 * Init each cache different references: Start caches buttonsRect for OnResChange, and Init caches
 * rect for the slide tweens.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

[RequireComponent(typeof(ResolutionChange))]
public class UX_Settings : MonocleBehaviour
{

    MainDirector mainDirector;
    StoreDirector storeDirector;
    AudioDirector audioDirector;
    UX_Manager managerUX;

    UI oldUI;


    ResolutionChange resChange;
    public UX_LanguageSelect languageSelect;
    public GridLayoutGroup buttonLayout;
    public GameObject connectingPanel;

    public UX_Toggle toggleSound;
    public UX_Text soundText;

    public UX_Toggle toggleShadows;
    public UX_Text shadowText;
    public Light mainMenuLight;

    public UX_Toggle toggleReminders;
    public UX_Text reminderText;

    RectTransform buttonsRect;

    public List<Text> textList;

    RectTransform rect;

	void Start()
	{
		resChange = GetComponent<ResolutionChange>();
		// Start, not Init, subscribes to resolution changes. The next line caches buttonsRect,
		// which OnResChange needs.
		resChange.onResolutionChange += OnResChange;
        buttonsRect = buttonLayout.GetComponent<RectTransform>();

    }

    public void Init(UX_Manager manager)
    {
        rect = GetComponent<RectTransform>();
        managerUX = manager;
        mainDirector = manager.mainDirector;
        storeDirector = mainDirector.storeDirector;
        audioDirector = mainDirector.audioDirector;
        languageSelect.Init(manager);

        // Each toggle receives the stored value and its callback. Because Init of the toggle does
        // not fire the callback, it is called once here so the text, light and audio match storage
        // from the start.
        var hasSound = mainDirector.gameStorage.hasSound;
        toggleSound.Init(hasSound, ToggleSound);
        ToggleSound(hasSound);

        var hasShadows = mainDirector.gameStorage.hasShadows;
        toggleShadows.Init(hasShadows, ToggleShadows);
        ToggleShadows(hasShadows);

        var hasReminders = mainDirector.gameStorage.hasReminders;
        toggleReminders.Init(hasReminders, ToggleReminders);
        ToggleReminders(hasReminders);



        Initialize();
    }

    /// <summary>
    /// Buttons
    /// </summary>
    public void ResetTutorial()
    {
        // Only the stored flag changes here, and then the panel closes without animation.
        mainDirector.gameStorage.isTutorial = true;
        Hide();
    }
    
    void ToggleSound(bool s)
    {
        mainDirector.gameStorage.hasSound = s;

        // Turning sound on hands over to audioDirector.InMenu. Turning it off mutes only
        // audioSource_2.
        if (s)
        {
            soundText.dynamicText = "SETTINGS_SOUNDON";
            audioDirector.InMenu();
        }
        else
        {
            soundText.dynamicText = "SETTINGS_SOUNDOFF";
            audioDirector.audioSource_2.mute = true;
        }
    }

    void ToggleShadows(bool s)
    {
        mainDirector.gameStorage.hasShadows = s;

        // The shadow setting applies only to mainMenuLight, switching it between soft shadows and
        // none.
        if (s)
        {            
            shadowText.dynamicText = "SETTINGS_SHADOWSON";            
            mainMenuLight.shadows = LightShadows.Soft;
        }
        else
        {
            shadowText.dynamicText = "SETTINGS_SHADOWSOFF";
            mainMenuLight.shadows = LightShadows.None;
        }
    }

    void ToggleReminders(bool s)
    {
        mainDirector.gameStorage.hasReminders = s;

        if (s)
        {
            reminderText.dynamicText = "SETTINGS_REMINDERSON";
        }
        else
        {
            reminderText.dynamicText = "SETTINGS_REMINDERSOFF";            
        }
    }

    public void RestorePurchases()
    {
        // The store calls back twice. RestoreStarted shows the connecting panel and sets currentUI
        // to NONE. RestoreFinished puts SETTINGS back and hides the panel 3 s later.
        storeDirector.RestoreTransactions(RestoreStarted,RestoreFinished);
	}

    void RestoreStarted()
    {
        connectingPanel.SetActive(true);
        mainDirector.currentUI = UI.NONE;
	}

    void RestoreFinished(bool s)
    {
		// The result flag s is not read, so success and failure take the same path.
		StartCoroutine(HideConnectingPanel());
        mainDirector.currentUI = UI.SETTINGS;
    }

    IEnumerator HideConnectingPanel()
    {
        yield return new WaitForSeconds(3f);
        connectingPanel.SetActive(false);
    }
    

    public void Show(bool animate = true)
    {
        // Kills any running slide on rect so that the OnComplete of an ExitAnimation still in
        // progress cannot deactivate the panel that is being shown again.
        rect.DOKill();
        managerUX.backgroundPlayer.ToggleAudioVolume(true);
        gameObject.SetActive(true);

        if (animate)
        {
            ShowEntryAnimations();
        }
        // A connecting panel left open by an earlier restore is hidden on every Show.
        connectingPanel.SetActive(false);
        oldUI = mainDirector.currentUI;
        mainDirector.currentUI = UI.SETTINGS;
    }

    public void Hide(bool animate = false)
    {
        if (animate)
        {
            ExitAnimation();
        }
        else
        {
            gameObject.SetActive(false);
        }        

        // NONE is the default value, so if Show never ran, Hide leaves currentUI unchanged.
        if (oldUI != UI.NONE)
            mainDirector.currentUI = oldUI;
    }

    void ExitAnimation()
    {
        // A pivot X of -400 pushes the rect 400 of its widths to the right. The pivot goes back to
        // center only after deactivation, so a later non-animated Show appears in place.
        rect.DOPivotX(-400, .2f).OnComplete(() =>
        {
            gameObject.SetActive(false);
            rect.pivot = new Vector2(.5f, .5f);
        });
    }

    void ShowEntryAnimations()
    {
        rect.pivot = new Vector2(-400, .5f);
        rect.DOPivotX(.5f, .2f);
    }

    /// <summary>
    /// Only 1920x1080 gets the wide layout: 150x100 cells, a constraint count of 4, a grid pivoted
    /// at the bottom and 25-point text. Any other resolution gets 100x76 cells, a count of 2, a
    /// centered pivot and 20-point text.
    /// </summary>
    void OnResChange(Resolution r)
    {
        var txtSize = 25;

        if (r == Resolution._1920x1080)
        {
            buttonLayout.cellSize = new Vector2(150, 100);
            buttonLayout.spacing = new Vector2(40, 20);
            buttonLayout.constraintCount = 4;

            buttonsRect.pivot = new Vector2(.5f, 0);
        }
        else
        {
            buttonLayout.cellSize = new Vector2(100, 76);
            buttonLayout.spacing = new Vector2(40, 10);
            buttonLayout.constraintCount = 2;

            buttonsRect.pivot = new Vector2(.5f, .5f);
            txtSize = 20;
        }

        for (int i = 0; i < textList.Count; i++)
        {
            textList[i].fontSize = txtSize;
        }
    }

    public void FeedBackButton()
    {
        Application.OpenURL("mailto:support@game-studio.example?subject=ONE%20MORE%20PASS%20%7C%20FEEDBACK");
    }

    public void RateUsButton()
    {
        Application.OpenURL("market://details?id=com.example.game");
    }

    public void ButtonClick()
    {
        audioDirector.ButtonClick();
    }

    /// <summary>
    /// Restores background audio only when the panel was opened from the main menu. This method
    /// does not hide the panel.
    /// </summary>
    public void BackButton()
    {
        audioDirector.ButtonClick();

        if (oldUI == UI.MAINMENU)
        {            
            managerUX.backgroundPlayer.ToggleAudioVolume(false);
        }        
    }

}
