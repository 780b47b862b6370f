/*
 * Runs the jersey selection screen. Init takes directors and storage from the main director. It
 * pads each model's saved unlock array to that model's jersey-button count and forces the first
 * jersey of model 0 unlocked. Show creates the model panel and restores the button overlays. When
 * a new model is collided, ChangeButtonSet swaps the button rows with pivot tweens, or shows a
 * locked panel for a model not owned. The temp names hold the pending jersey and shorts keys until
 * PickJersey charges coins, saves the choice, updates the texture director and hides the screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class UX_JerseySelect : MonocleBehaviour 
{
	//TEXTURES AND ASSETS
	[HideInInspector] public UX_Manager manager;
	private UX_JerseyPanel jerseyPanel;

	public GameObject modelListObject;

	//DATA
	private MainTextureDirector textureDirector;
	[HideInInspector] public List<PlayerTextureData> textureData;
	[HideInInspector] public GameStorage gameStorage;
	private StoreDirector storeDirector;
    private AudioDirector audioDirector;

	[HideInInspector] public int currentModel;
    public UX_JerseySelectButtons jerseyButtons;
    public UX_JerseySelectButtons shortsButtons;

    public RectTransform closeButton;
	public RectTransform jerseyCostButton;
    public RectTransform lockedRect;
    public RectTransform pickButton;

	public UX_Coins coins;
	public Text pickText;
	public Text jerseyCostText;
	public int costOfJersey;

	public UX_Text unlockLevel;
	public Text actualJerseyCost;

	/// <summary>
	/// Pending texture and name values; the names are "TypeN" keys committed to storage only in
	/// PickJersey.
	/// </summary>
	private string tempJerseyTexture = string.Empty;
	private string tempShortTexture = string.Empty;

	private string tempJerseyName = string.Empty;
	private string tempShortName = string.Empty;

	private int totalCost;

	private UI oldUI;

	/// <summary>
	/// Unlock flags for the model on show, one per jersey variant: 0 means locked, and PickJersey
	/// writes 1.
	/// </summary>
	[HideInInspector] public int[] currentJerseySet;
	private int currentJerseyType;
    private LevelDirector levelDirector;
    /// <summary>
    /// Set again by Show so the first ChangeButtonSet after opening applies the buttons at once
    /// instead of animating.
    /// </summary>
    private bool firstTime = true;

    public void Init(UX_Manager m)
	{
		manager = m;
		MainDirector mainDirector = m.mainDirector;
        levelDirector = mainDirector.levelDirector;
        audioDirector = mainDirector.audioDirector;
		textureDirector = mainDirector.mainTextureDirector;
		textureData = textureDirector.playerTextureData;
		gameStorage = mainDirector.gameStorage;
		storeDirector = mainDirector.storeDirector; 

		//PANELS
		coins.Init(m.mainDirector);

		//BUTTONS
		InitializeData();
		jerseyButtons.Init(this);
		shortsButtons.Init(this);

		oldUI = UI.NONE;

        Initialize();
    }

	private void InitializeData()
	{
		//CURRENT UNLOCK SITUATION
		currentModel = gameStorage.modelNumber;
		for(int i = 0; i < textureData.Count; i++)
		{
			List<int> newData = new List<int>();
			// Shorter arrays are padded with zeros to the jersey-button count: three stored flags
			// with five buttons become the three flags followed by 0, 0. Arrays already long
			// enough are left unchanged.
			int[] modelData = gameStorage.GetModelJerseyUnlockData(i);

			if(modelData.Length < textureData[i].jerseyButtons.Count)
			{
				for(int j = 0; j < modelData.Length; j++)
				{
					newData.Add(modelData[j]);
				}
				while(newData.Count < textureData[i].jerseyButtons.Count)
				{
					newData.Add(0);
				}

				gameStorage.SetModelJerseyUnlockData(newData.ToArray(), i);
			}
		}

		// Jersey variant 1 of model 0 is forced unlocked and saved at every Init.
		int[] firstJersey = gameStorage.GetModelJerseyUnlockData(0);
		if(firstJersey[0] != 1)
		{
			firstJersey[0] = 1;
			gameStorage.SetModelJerseyUnlockData(firstJersey, 0);
		}

		if(!storeDirector.HasJerseyType(0))
		{
		    Debug.Log("GIVING JERSEY 1");
			storeDirector.GiveJerseyType(1);
		}

		//TEXTURE VARS SETUPS
		SetupTextures();
	}

	private void SetupTextures()
	{

		// Reloads the saved model's textures and the saved jersey and shorts keys, so a choice not
		// picked on an earlier visit is dropped.
		tempJerseyTexture = textureData[currentModel].jerseyTexture;
		tempShortTexture = textureData[currentModel].shortsTexture;

		tempJerseyName = gameStorage.jeryseyType;
		tempShortName = gameStorage.shortType;
	}

	private void SetupOverlays()
	{
		int jersey;
		// Names such as "Type3" lose their first four characters, leaving "3", which becomes
		// button index 2.
		int.TryParse(tempJerseyName.Substring(4), out jersey);
		int shorts;
		int.TryParse(tempShortName.Substring(4), out shorts);

		SetJerseyButton(jersey - 1);
        SetShortsButton(shorts - 1);
	}

	//JERSEY MODEL COLLISION
	public void NewModelCollided(int i)
	{
        // Stops any pending transition so only the latest collided model drives the buttons.
        StopAllCoroutines();
        StartCoroutine(ChangeButtonSet(i));
	}

    private Sequence transitionSeq;
    private RectTransform currentButtonsRect;
	private IEnumerator ChangeButtonSet(int i)
	{
        // A lower index than the current model reverses the slide direction.
        bool left = true;
        if(i < currentModel)
        {
            left = false;
        }

        // Reapplies the pending keys through the model holder while currentModel still holds the
        // previous index.
        ChangeJersey(tempJerseyName);
        ChangeShorts(tempShortName);

        currentModel = i;

        // Loaded before UpdatePickButton, which indexes this array.
        currentJerseySet = gameStorage.GetModelJerseyUnlockData(i);
		bool hasJersey = storeDirector.HasJerseyType(i);
		UpdatePickButton(hasJersey);
        //UNLOCK AT LEVEL
        if(firstTime)
        {
            // First call after Show: textures and visibility are set immediately, with no tween,
            // and the coroutine ends.
            SetButtonTextures(i);
            if(!hasJersey)
            {
                lockedRect.gameObject.SetActive(true);
                jerseyButtons.gameObject.SetActive(false);
                shortsButtons.gameObject.SetActive(false);
                currentButtonsRect = lockedRect;
                // A pivot Y of 10 moves the pick button ten of its own heights from its anchor for
                // locked models; a pivot of 0 restores it.
                pickButton.pivot = new Vector2(0.5f, 10);
                int level = levelDirector.UnlockJerseyAtLevel(i + 1);
                actualJerseyCost.text = storeDirector.GetJerseyPrice(i);
                // The text is a key and the unlock level joined by a comma.
                unlockLevel.dynamicText = "STAR_DESCRIPTION_UNLOCK_01," + level.ToString();
            }
            else
            {
                lockedRect.gameObject.SetActive(false);
                jerseyButtons.gameObject.SetActive(true);
                shortsButtons.gameObject.SetActive(true);
                currentButtonsRect = jerseyButtons.rectTrans;
                pickButton.pivot = new Vector2(0.5f, 0);
            }
            firstTime = false;
            yield break;
        }

        // A newer collision within these 0.4 s ends this coroutine through StopAllCoroutines
        // before anything moves.
        yield return new WaitForSeconds(0.4f);

        // Kills an unfinished transition so two sequences never tween the same rects.
        if(transitionSeq != null)
        {
            transitionSeq.Kill();
        }
        transitionSeq = DOTween.Sequence();

        // A pivot X of ±50 shifts a rect fifty widths to one side. The outgoing rows head to
        // outPivot, the incoming ones start at inPivot, then both settle at 0.5.
        float outPivot = -50;
        float inPivot = 50;

        if(!left)
        {
            outPivot = 50;
            inPivot = -50;
        }

        RectTransform inRect = jerseyButtons.rectTrans;
        // Locked models bring in lockedRect alone, so the shorts row is not brought back.
        bool moveShorts = true;
        if(!hasJersey)
        {
            inRect = lockedRect;
            moveShorts = false;

            int level = levelDirector.UnlockJerseyAtLevel(i + 1);
            actualJerseyCost.text = storeDirector.GetJerseyPrice(i);
            unlockLevel.dynamicText = "STAR_DESCRIPTION_UNLOCK_01," + level.ToString();
        }

        float moveTime = 0.4f;
        // Captured because currentButtonsRect is reassigned below, before the callback runs.
        RectTransform outRect = currentButtonsRect;
        transitionSeq.Append(currentButtonsRect.DOPivotX(outPivot, moveTime).SetEase(Ease.OutQuad));
        if(currentButtonsRect == jerseyButtons.rectTrans)
        {
            transitionSeq.Join(shortsButtons.rectTrans.DOPivotX(outPivot, moveTime).SetEase(Ease.OutQuad));
        }

        // Midway through, the outgoing rect is hidden and the incoming one is shown at the far
        // side. The button sprites change while both are displaced.
        transitionSeq.AppendCallback(()=> {
            outRect.gameObject.SetActive(false);
            inRect.gameObject.SetActive(true);
            inRect.pivot = new Vector2(inPivot, 0.5f);
            if(moveShorts)
            {
                shortsButtons.gameObject.SetActive(true);
                shortsButtons.rectTrans.pivot = new Vector2(inPivot, 0.5f);
            }
            SetButtonTextures(i);
        });

        transitionSeq.AppendInterval(0.01f);

        transitionSeq.Append(inRect.DOPivotX(0.5f, moveTime).SetEase(Ease.InQuad));
        if(moveShorts)
        {
            transitionSeq.Join(shortsButtons.rectTrans.DOPivotX(0.5f, moveTime).SetEase(Ease.InQuad));
        }

        // Updated now, before the sequence ends, so the next transition moves out whatever rect
        // this one brings in.
        currentButtonsRect = inRect;

        // These pick-button tweens are not part of transitionSeq, so they start at once and are
        // not killed with it.
        if(!hasJersey)
        {
            pickButton.DOPivotY(10, 0.5f);
        }
        else
        {
			pickButton.DOPivotY(0f, 0.2f).SetEase(Ease.OutBack);
        }

        // Holds the coroutine until the sequence completes; stopping the coroutine does not end
        // the sequence, only Kill does.
        yield return transitionSeq.WaitForCompletion();
    }

	private void SetButtonTextures(int i)
	{
		// Jersey buttons take locked or unlocked sprites from currentJerseySet; shorts buttons
		// always use their single sprite set.
		jerseyButtons.SetTextureSet(i, textureData[i].jerseyButtons, textureData[i].jerseyButtonsUnlocked, currentJerseySet);
		shortsButtons.SetTextureSet(i, textureData[i].shortButtons);
	}

	//JERSEY AND SHORTS BUTTONS
	public void ChangeJersey(string jerseyName)
	{
		jerseyPanel.modelHolder.ChangeCurrentModelJersey(jerseyName);
		tempJerseyName = jerseyName;
	}

	public void ChangeShorts(string shortName)
	{
		jerseyPanel.modelHolder.ChangeCurrentModelShorts(shortName);
		tempShortName = shortName;
	}

	public void SetJerseyButton(int i)
	{
		// Stored so UpdatePickButton reads the unlock flag of this variant.
		currentJerseyType = i;
		jerseyButtons.SetSelectedButton(i);
        UpdatePickButton();
	}


	public void SetShortsButton(int i)
	{
		shortsButtons.SetSelectedButton(i);
	}

	/// <summary>
	/// Locked models return early, so totalCost keeps its last value.
	/// </summary>
	private void UpdatePickButton(bool hasJersey = true)
	{
        if(!hasJersey)
        {
            return;
        }

		// With costOfJersey 100 and flags [1, 0], variant 1 shows the pick text and variant 2
		// shows a price of 100.
		if(currentJerseySet[currentJerseyType] == 0)
		{
			totalCost = costOfJersey;
		}
		else
		{
			totalCost = 0;
		}

		if(totalCost > 0)
		{
			pickText.gameObject.SetActive(false);
			jerseyCostButton.gameObject.SetActive(true);
			jerseyCostText.text = totalCost.ToString();
		}
		else
		{
			jerseyCostButton.gameObject.SetActive(false);
			pickText.gameObject.SetActive(true);
		}
	}

	public void Show(bool animate = true)
	{
        firstTime = true;
		gameObject.SetActive(true);

		SetupTextures();

		// Animated: models are created once the fade ends, and overlays once the jersey buttons
		// have faded in. Otherwise both happen immediately.
		if(animate)
		{
			ShowEntryAnimation();
		}
		else
		{
			CreateModels();
			SetupOverlays();
		}


		// Remembered so Hide and BackButton know which screen opened this one.
		oldUI = manager.mainDirector.currentUI;
		manager.mainDirector.currentUI = UI.JERSEY;
	}

	private void ShowEntryAnimation()
	{
		CanvasGroup cg = GetComponent<CanvasGroup>();
		cg.alpha = 0;

		cg.DOFade(1, 0.2f).OnComplete(()=> {

			CreateModels();

		});

		// SetupOverlays runs at the end of the jersey-button fade sequence.
		jerseyButtons.EntryAnimation(0.05f, SetupOverlays);
		shortsButtons.EntryAnimation(0.1f);

		// The close button starts at pivot Y -10, displaced from its anchor, and springs back to
		// 1.
		closeButton.pivot = new Vector2(1, -10);
		closeButton.DOPivotY(1, 0.2f).SetEase(Ease.OutBack);
	}

	private void CreateModels()
	{
		jerseyPanel = Instantiate(modelListObject).GetComponent<UX_JerseyPanel>();
		// A fresh panel is created on every Show; Hide destroys it.
		jerseyPanel.Init(this);
	}

	public void Hide(bool animate = false)
	{
		if(animate)
		{
		}
		else
		{
			gameObject.SetActive(false);
		}

		if(jerseyPanel != null)
		{
			Destroy(jerseyPanel.gameObject);
			jerseyPanel = null;
		}

		// Restores the UI saved by Show unless that value is NONE.
		if(oldUI != UI.NONE)
		{
			manager.mainDirector.currentUI = oldUI;
		}

	}


	//JERSEY BUTTONS AND EVENTS
	public void UnlockJerseyWithMoney()
	{
        // Subscribed for this purchase only; each of the three handlers calls ClearEvents, which
        // removes all three.
        storeDirector.onPurchase += OnJerseyPurchase;
        storeDirector.onMarketError += OnJerseyBuyingError;
        storeDirector.onPurchaseCancelled += OnJerseyBuyingCancelled;
        storeDirector.BuyJersey(currentModel);
        audioDirector.ButtonClick();
    }

    private void OnJerseyPurchase(string itemId, string orderId)
    {
        StopAllCoroutines();
        // After one second ChangeButtonSet reruns for the same model, so its ownership is checked
        // again.
        StartCoroutine(DelayedChangeButton(1f, currentModel));
        ClearEvents();
    }

    private void OnJerseyBuyingError(int i)
    {
        ClearEvents();
    }

    private void OnJerseyBuyingCancelled()
    {
        ClearEvents();
    }

    private void ClearEvents()
    {
        storeDirector.onPurchase -= OnJerseyPurchase;
        storeDirector.onMarketError -= OnJerseyBuyingError;
        storeDirector.onPurchaseCancelled -= OnJerseyBuyingCancelled;
    }

    private IEnumerator DelayedChangeButton(float del,int n)
    {
        yield return new WaitForSeconds(del);
        // Yielding the inner enumerator runs ChangeButtonSet to completion as part of this
        // coroutine.
        yield return ChangeButtonSet(n);
    }

	//PICK BUTTON
	public void PickJersey()
	{
		// totalCost comes from the last UpdatePickButton; at 0 the check always passes and nothing
		// is charged.
		if(storeDirector.GetCoins() >= totalCost)
		{
		    if(totalCost > 0)
		    {
			    storeDirector.RemoveCoin(totalCost);
		    }
			// Marks the variant unlocked and saves the whole flag array for this model.
			currentJerseySet[currentJerseyType] = 1;
			gameStorage.SetModelJerseyUnlockData(currentJerseySet, currentModel);

			textureDirector.headTexture 	= textureData[currentModel].headTexture;
			textureDirector.jerseyTexture 	= textureData[currentModel].jerseyTexture;
			textureDirector.shortTexture 	= textureData[currentModel].shortsTexture;
			// Ramp names are looked up with the pending keys in this model's dictionaries, so the
			// keys must exist there.
			textureDirector.jerseyName      = textureData[currentModel].jerseyRamps[tempJerseyName];
			textureDirector.shortName = textureData[currentModel].shortRamps[tempShortName];

			gameStorage.modelNumber = currentModel;
			gameStorage.jeryseyType = tempJerseyName;
			gameStorage.shortType = tempShortName;


			manager.backgroundPlayer.SetJerseyAndShorts();
            //EVENTS
            manager.mainDirector.eventsDirector.SendCustomEvent("EquipJersey");

			Hide();

		}
		else
		{
            // Too few coins opens the store instead.
            manager.store.Show(true);
		}
        audioDirector.ButtonClick();
    }

	public void BackButton()
	{
		// ToggleAudioVolume(false) is called only when the screen was opened from the main menu.
		if(oldUI == UI.MAINMENU)
		{
			manager.backgroundPlayer.ToggleAudioVolume(false);
		}
        audioDirector.ButtonClick();
    }
}
