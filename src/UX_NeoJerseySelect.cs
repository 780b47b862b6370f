/*
 * Runs the jersey selection screen: a snapping horizontal scroller with one UX_JerseySet page per
 * PlayerTextureData entry, a studio model that previews textures, and a pick button whose state
 * depends on ownership and unlock flags. Init wires the directors and builds the pages. Show loads
 * the stored choices, places the model and jumps to the stored page. Scrolling to another page
 * retextures the model and, on a page that is not owned, cycles random ramps. PickJersey charges
 * coins when needed, writes the choice to the texture director and storage, then hides.
 * UnlockJerseyWithMoney subscribes to store events for a purchase and unsubscribes on every
 * outcome.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI.Extensions;
using UnityEngine.Events;
using UnityEngine.UI;

public class UX_NeoJerseySelect : MonocleBehaviour
{
    private UX_Manager manager;
    private MainDirector mainDirector;
    private MainTextureDirector textureDirector;
    private GameStorage gameStorage;
    private StoreDirector storeDirector;
    private AudioDirector audioDirector;

    public UX_Coins coins;
    public UX_JerseySelectStudio jerseySelectStudio;
    public HorizontalScrollSnap horizontalScrollSnap;
    public UX_JerseyPickState pickState;
    public GameObject jerseySet;
    public GameObject playerModel;
    public Text jerseyCost;
    public int costOfJersey;
    public UX_Text unlockAt;
    public UX_JerseyUnlocked jerseyUnlocked;

    public List<PlayerTextureData> textureData;
    
    private List<UX_JerseySet> list = new List<UX_JerseySet>();

    //Player selected stuff
    private int currentPage = -1;
    /// <summary>
    /// Zero-based index of the selected jersey button, used to index currentJerseyData. The temp
    /// names below hold the one-based "TypeN" form.
    /// </summary>
    private int currentJerseyType;
    private int currentShortsType;
    private string tempJerseyTexture = string.Empty;
    private string tempShortTexture = string.Empty;
    private string tempJerseyName = string.Empty;
    private string tempShortName = string.Empty;

    /// <summary>
    /// Unlock flags for the current page's jerseys; 1 means unlocked.
    /// </summary>
    private int[] currentJerseyData;
    private bool firstTime = true;
    /// <summary>
    /// Screen active before Show, restored by Hide.
    /// </summary>
    private UI oldUI;

    private RectTransform rect;

    /// <summary>
    /// Set by UpdatePickButton when the current page's model is not owned; it blocks button clicks
    /// and drives the random preview.
    /// </summary>
    private bool isLocked;
    /// <summary>
    /// Coins PickJersey will charge, computed by UpdatePickButton.
    /// </summary>
    private int totalCost;

    private int boughtJersey = -1;
    
    public void Init(UX_Manager man) {
        rect = GetComponent<RectTransform>();
        manager = man;
        mainDirector = man.mainDirector;
        textureDirector = mainDirector.mainTextureDirector;
        textureData = textureDirector.playerTextureData;
        gameStorage = mainDirector.gameStorage;
        storeDirector = mainDirector.storeDirector;
        audioDirector = mainDirector.audioDirector;
        InitializeData();

        coins.Init(mainDirector);
        jerseySelectStudio.Init();
        pickState.Init();
        horizontalScrollSnap.Init();
        SetupJerseys();

        Initialize();

        horizontalScrollSnap._scroll_rect.onValueChanged.AddListener(OnDrag);
        jerseyUnlocked.Init(man);
    }

    public void Show(bool animate = true, int id = -1) {
        // Kills running pivot tweens so an Show and Hide started close together do not fight over
        // the pivot.
        rect.DOKill();
        if (animate) {
            // A pivot X of -200 places the panel off screen; ShowEntryAnimation tweens it back to
            // 0.5.
            rect.pivot = new Vector2(-200, 0.5f);
        }
        firstTime = true;
        UpdateButtons();
        gameObject.SetActive(true);
        // Resets currentPage to the stored model, so the id argument below has to override it
        // afterwards.
        InitializeData();
        if(id >= 0) {
            currentPage = id; 
        }

        jerseySelectStudio.AddModel(playerModel, animate);
        jerseySelectStudio.ChangeBaseTexture(textureData[currentPage], tempJerseyName, tempShortName);

        horizontalScrollSnap.GoToScreen(currentPage);
        FadePages(currentPage);
        // Overlays are set now and again when the entry tween completes.
        SetupOverlays();
        if(animate) {
            ShowEntryAnimation();
        }

        oldUI = manager.mainDirector.currentUI;
        manager.mainDirector.currentUI = UI.JERSEY;
    }

    private void ShowEntryAnimation() {
        rect.DOPivotX(0.5f, 0.4f).SetEase(Ease.OutQuad).OnComplete(() => {
            SetupOverlays();
            jerseySelectStudio.EntryAnimation();
        });
    }

    public void Hide(bool animate = false) {
        rect.DOKill();
        if (animate) {
            ExitAnimation();
        } else {
            gameObject.SetActive(false);
        }

        jerseySelectStudio.RemoveModel();

        // Leaves the current UI unchanged when Show never recorded a previous one.
        if(oldUI != UI.NONE) {
            manager.mainDirector.currentUI = oldUI;
        }

    
        firstTime = true;
        // Reset so the next Show reloads the page from storage.
        currentPage = -1;
        isLocked = false;
    }

    private void ExitAnimation() {
        rect.DOPivotX(-200, 0.25f).SetEase(Ease.InQuad).OnComplete(()=> {
            gameObject.SetActive(false);
            // Restores the centred pivot so a later non-animated Show appears in place.
            rect.pivot = new Vector2(0.5f, 0.5f); 
        });
    }

    private void InitializeData() {
        // Walks every model, padding its stored unlock array with zeros up to its jersey button
        // count and saving the result. For example, [1,0] with four buttons becomes [1,0,0,0].
        // Arrays already long enough are left as stored.
        currentPage = gameStorage.modelNumber;

        for (int i = 0; i < textureData.Count; i++) {
            List<int> data = new List<int>();
            int[] modelData = gameStorage.GetModelJerseyUnlockData(i);
            if (modelData.Length < textureData[i].jerseyButtons.Count) {
                for (int j = 0; j < modelData.Length; j++) {
                    data.Add(modelData[j]);
                }
                while (data.Count < textureData[i].jerseyButtons.Count) {
                    data.Add(0);
                }
                gameStorage.SetModelJerseyUnlockData(data.ToArray(), i);
                modelData = data.ToArray();
            }
            if (i == currentPage) {
                currentJerseyData = modelData;
            }
        }

        // The first jersey of model 0 is always forced to unlocked.
        int[] firstJersey = gameStorage.GetModelJerseyUnlockData(0);
        if (firstJersey[0] != 1) {
            firstJersey[0] = 1;
            gameStorage.SetModelJerseyUnlockData(firstJersey, 0);
        }

        if(!storeDirector.HasJerseyType(0)) {
            Debug.Log("GIVING JERSEY 1");
            storeDirector.GiveJerseyType(1);
        }

        SetupTextures();
    }

    private void SetupTextures() {
        tempJerseyTexture = textureData[currentPage].jerseyTexture;
        tempShortTexture = textureData[currentPage].shortsTexture;
        tempJerseyName = gameStorage.jeryseyType;
        tempShortName = gameStorage.shortType;
    }

    private void SetupOverlays() {
        int t = -1;
        int s = -1;
        // Substring(4) strips the "Type" prefix, so "Type3" gives 3. A failed parse yields 0,
        // which later hides the overlay because 0 - 1 is negative.
        int.TryParse(tempJerseyName.Substring(4), out t);
        int.TryParse(tempShortName.Substring(4), out s);
        UpdatePickButton();
        SetJerseyButton(t);
        SetShortsButton(s);
    }

    public void SetJerseyButton(int i) {
        // Button numbers arrive one-based and are stored zero-based.
        currentJerseyType = i - 1;
        // Locked pages show no selected overlay.
        if (isLocked) {
            list[currentPage].SetSelectedJerseyButton(-1);
        } else {
            list[currentPage].SetSelectedJerseyButton(i - 1);
        }
        tempJerseyName = "Type" + i;
    }

    public void SetShortsButton(int i) {
        currentShortsType = i - 1;
        if (isLocked) {
            list[currentPage].SetSelectedShortsButton(-1);
        } else {
            list[currentPage].SetSelectedShortsButton(i - 1);
        }
        tempShortName = "Type" + i;

    }

    private void UpdatePickButton() {
        if (!initialized) {
            return;
        }

        // Ownership is checked per page, meaning per model.
        bool hasJersey = storeDirector.HasJerseyType(currentPage);

        if (!hasJersey) {
            jerseyCost.text = storeDirector.GetJerseyPrice(currentPage);
            int level = manager.mainDirector.levelDirector.UnlockJerseyAtLevel(currentPage + 1);
            // Text key and level are joined by a comma for UX_Text to format; the level is looked
            // up for the one-based model number.
            unlockAt.dynamicText = "STAR_DESCRIPTION_UNLOCK_01," + level;
            pickState.SetState(JERSEYSTATE.BUYWITHMONEY);
            isLocked = true;
        } else {
            // A locked jersey type on an owned model costs costOfJersey coins; an unlocked one is
            // free and shows the plain pick state.
            if (currentJerseyData[currentJerseyType] == 0) {
                totalCost = costOfJersey;
            } else {
                totalCost = 0;
            }

            if (totalCost > 0) {
                pickState.SetState(JERSEYSTATE.BUYWITHCOINS);
            } else {
                pickState.SetState(JERSEYSTATE.PICK);
            }

            isLocked = false;
        }
    }

    private void OnDrag(Vector2 v) {
        if (!initialized) {
            return;
        }

        // onValueChanged fires continuously while dragging, so only an actual page change is
        // processed.
        int page = horizontalScrollSnap.CurrentPage;
        if (page == currentPage) {
            return;
        } // EXIT IF NOTHING CHANGES 

        currentPage = page;
        currentJerseyData = gameStorage.GetModelJerseyUnlockData(currentPage);
        jerseySelectStudio.ChangeBaseTexture(textureData[page], tempJerseyName, tempShortName);
        jerseySelectStudio.OnSetModel();
        
        SetupOverlays();

        // Any previous preview coroutine is stopped in both branches, so at most one runs at a
        // time.
        if (isLocked) {
            StopAllCoroutines();
            StartCoroutine(RandomTextures());
        } else {
            StopAllCoroutines();
        }

        FadePages(page);
    }

    /// <summary>
    /// While the page is locked, shows a new ramp pair every 0.5 s. The jersey index advances 1 or
    /// 2 and the shorts index 0 or 1, since Random.Range excludes its int maximum. Each wraps to 1
    /// at the ramp count; with 4 jersey ramps, t can go 1, 3, then 5 which resets to 1.
    /// </summary>
    private IEnumerator RandomTextures() {
        int t = 1;
        int s = 1;

        while (isLocked) {
            string jtype = "Type" + t;
            string stype = "Type" + s;
            jerseySelectStudio.SetModelJersey(jtype);
            jerseySelectStudio.SetModelShorts(stype);
            yield return new WaitForSeconds(0.5f);

            // Checked after the wait because a purchase or page change can clear isLocked in the
            // meantime.
            if (!isLocked) {
                break; 
            }

            t += UnityEngine.Random.Range(1, 3);
            s += UnityEngine.Random.Range(0, 2);

            if (t >= textureData[currentPage].jerseyRamps.Count) {
                t = 1;
            }
            if (s >= textureData[currentPage].shortRamps.Count) {
                s = 1;
            }
        }
    }

    private void FadePages(int page) {
        // The current page is fully visible and interactive unless locked. Pages within two of it
        // sit at 0.8 alpha and others at 0; for page 3, pages 1, 2, 4 and 5 get 0.8.
        for(int i = 0; i < list.Count; i++) {
            if(i == page && !isLocked) {
                list[i].FadeTo(1, true);
            } else if (Mathf.Abs(i - page) < 3) {
                list[i].FadeTo(0.8f, false);
            } else {
                list[i].FadeTo(0, false);
            }
        }
    }

    private void SetupJerseys() {
        Text testTitleJ = null;
        Text testTitleS = null;
        // Creates one page per texture entry, in order, so page index equals model index. Each
        // page's titles are registered with the language director.
        for (int i = 0; i < textureData.Count; i++) {
            GameObject jerseyUIObject = Instantiate(jerseySet);
            horizontalScrollSnap.AddChild(jerseyUIObject);
            UX_JerseySet script = jerseyUIObject.GetComponent<UX_JerseySet>();
            script.Init(i, textureData[i], gameStorage.GetModelJerseyUnlockData(i));
            script.onJerseySelect += OnSelectJersey;
            script.onShortsSelect += OnSelectShorts;
            list.Add(script);

            if(testTitleJ == null) {
                testTitleJ = script.jerseyTextTitle;
                testTitleS = script.shortsTextTitle;
            }
            manager.languageDirector.uiTextList.Add(script.jerseyTextTitle);
            manager.languageDirector.uiTextList.Add(script.shortsTextTitle);
            manager.languageDirector.textList.Add(script.jerseyTextTitle, script.jerseyTextTitle.text);
            manager.languageDirector.textList.Add(script.shortsTextTitle, script.shortsTextTitle.text);
        }

        horizontalScrollSnap.GoToScreen(currentPage);
    }

    private void UpdateButtons() {
        for (int i = 0; i < list.Count; i++) {
            list[i].UpdateJerseys(gameStorage.GetModelJerseyUnlockData(i));
        }
    }
    
    private void OnSelectJersey(int n) {
        // Clicks are ignored on pages whose model is not owned.
        if (isLocked) {
            return;
        }
        jerseySelectStudio.SetModelJersey("Type" + n);
        SetJerseyButton(n);
        UpdatePickButton();
    }
    
    private void OnSelectShorts(int n) {
        if(isLocked) {
            return;
        }
        jerseySelectStudio.SetModelShorts("Type" + n);
        SetShortsButton(n);
        UpdatePickButton();
    }

    public void PickJersey() {
        // totalCost comes from the last UpdatePickButton and is 0 for unlocked types, so picking
        // an unlocked jersey never needs coins.
        if (storeDirector.GetCoins() >= totalCost) {
            if (totalCost > 0) {
                storeDirector.RemoveCoin(totalCost);
            }
            // Marks the chosen jersey type unlocked for this model and saves it, so the next pick
            // of it is free.
            currentJerseyData[currentJerseyType] = 1;
            gameStorage.SetModelJerseyUnlockData(currentJerseyData, currentPage);

            textureDirector.headTexture = textureData[currentPage].headTexture;
            textureDirector.jerseyTexture = textureData[currentPage].jerseyTexture;
            textureDirector.shortTexture = textureData[currentPage].shortsTexture;

            // The stored "TypeN" names are turned into ramp base names for the texture director.
            textureDirector.jerseyName = textureData[currentPage].jerseyRamps[tempJerseyName];
            textureDirector.shortName = textureData[currentPage].shortRamps[tempShortName];

            gameStorage.modelNumber = currentPage;
            gameStorage.jeryseyType = tempJerseyName;
            gameStorage.shortType = tempShortName;
            manager.backgroundPlayer.SetJerseyAndShorts();
            manager.mainDirector.eventsDirector.SendCustomEvent("EquipJersey");
            Hide(true);
        } else {
            // Opens the store when the player cannot afford the coin cost.
            manager.store.Show(true);
        }

		audioDirector.ButtonClick();
    }


    public void UnlockJerseyWithMoney() {
        // Handlers are added on each call, and ClearEvents removes them after a purchase, an error
        // or a cancellation.
        storeDirector.onPurchase += OnJerseyPurchase;
        storeDirector.onMarketError += OnJerseyBuyingError;
        storeDirector.onPurchaseCancelled += OnJerseyBuyingCancelled;
        storeDirector.BuyJersey(currentPage);
        boughtJersey = currentPage;
		audioDirector.ButtonClick();
    }

    private void OnJerseyPurchase(string itemId, string orderId) {
        // Stops the random preview before the unlocked display appears.
        StopAllCoroutines();
        // The dialog receives the one-based model number.
        jerseyUnlocked.Show(boughtJersey + 1, true);
        StartCoroutine(DelayedUpdatePickState());
        ClearEvents();
    }

    private IEnumerator DelayedUpdatePickState() {
        // After a one-second wait the pick state is recomputed, so the page reflects the new
        // ownership.
        yield return new WaitForSeconds(1);
        UpdatePickButton();
        SetupOverlays();
        jerseySelectStudio.SetModelJersey(tempJerseyName);
        jerseySelectStudio.SetModelShorts(tempShortName);
        FadePages(currentPage);
    }

    private void OnJerseyBuyingError(int i) {
        ClearEvents();
    }

    private void OnJerseyBuyingCancelled() {
        ClearEvents();
    }

    private void ClearEvents() {
        storeDirector.onPurchase -= OnJerseyPurchase;
        storeDirector.onMarketError -= OnJerseyBuyingError;
        storeDirector.onPurchaseCancelled -= OnJerseyBuyingCancelled;
    }

    public void BackButton() {
        // Leaving back to the main menu turns the background player's audio volume off.
        if (oldUI == UI.MAINMENU) {
            manager.backgroundPlayer.ToggleAudioVolume(false);
        }
        audioDirector.ButtonClick();
    }

    public void CloseButton() {
        audioDirector.ButtonClick();
    }
}
