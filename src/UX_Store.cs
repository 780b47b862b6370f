/*
 * Coin store screen. Show fills four price labels from the store director, slides in from the
 * right, saves the UI state and listens for coins given. When coins arrive it hides the offers,
 * shows the amount and fires coin confetti through the game-over screen's player studio;
 * ShowMainStoreUI returns to the offers. Hide stops the confetti, restores the UI state and stops
 * listening.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UX_Store : MonocleBehaviour {

	UX_Manager manager;

	StoreDirector store;

	AudioDirector audioDirector;

	public GameObject mainStoreUI;

	public GameObject successUI;

  public GameObject adButton;

	public Text successText;

	RectTransform rect;
		
	UI oldUI = UI.NONE;
	
	//Prizes (come from Store Manager)

	public Text buttonPrize1;
	public Text buttonPrize2;
	public Text buttonPrize3;
	public Text buttonPrize4;

  public UX_Coins coins;

  UX_StarPlayerStudio playerStudio;

  public void Init( UX_Manager man )
  {
  	rect = GetComponent<RectTransform>();

    manager = man;
    store = man.mainDirector.storeDirector;
    audioDirector = man.mainDirector.audioDirector;
    playerStudio = man.gameOver.jerseyUnlocked.playerStudio;
    
    coins.Init( man.mainDirector );
    
    oldUI = UI.NONE;
    
    Initialize();
  }

  public void Show( bool animate = true )
  {
    rect.DOKill();
    gameObject.SetActive( true );
    
    //Prizes come from store manager
    buttonPrize1.text = store.GetStoreCoinPrize_250();
    buttonPrize2.text = store.GetStoreCoinPrize_600();
    buttonPrize3.text = store.GetStoreCoinPrize_1200();
    buttonPrize4.text = store.GetStoreCoinPrize_Reward();

    Reset();

  	if( animate )
    {
      EntryAnimation();
    }
    
    oldUI = manager.mainDirector.currentUI;
    manager.mainDirector.currentUI = UI.STORE;

    // Subscribed in Show and removed in Hide and OnDestroy, so coins given while the store is
    // closed do not open its success view.
    store.onGiveCoins += OnGetCoins;

    // The ad offer button is hidden when HasAds is false; nothing here shows it again.
    if( !store.HasAds() )
    {
      adButton.SetActive( false );
    }
	}

	void OnGetCoins( int n )
	{
		playerStudio.ToggleCoinConfetti( true );
		mainStoreUI.SetActive( false );
    successUI.SetActive( true );
    successText.text = n.ToString();
  }

	public void ShowMainStoreUI()
	{
		playerStudio.ToggleCoinConfetti( false );
		audioDirector.ButtonClick();
		Reset();	
	}
  
  #region ON OFF NAVIGATION
  
  void EntryAnimation()
  {
    // A pivot X of 200 starts the rect far to the right; tweening to 0.5 slides it to centre over
    // 0.25 s.
    rect.pivot = new Vector2( 200, .5f );

    rect.DOPivotX( .5f, .25f )
      .SetEase( Ease.OutQuad );
  }

  void Reset()
  {
    mainStoreUI.SetActive( true );
    successUI.SetActive( false );
  }
  
  
/// <summary>
/// Animate out, and hides
/// </summary>
  public void Hide(bool animate = false)
  {
  	// With animation, Reset and deactivation wait for ReallyHide after the slide ends.
  	playerStudio.ToggleCoinConfetti( false );
    //Navigation
    if( animate )
    {
      ExitAnimation();
    }
    else
    {
      Reset();
      gameObject.SetActive( false );
    }
    
    //Return to old state
    if( oldUI != UI.NONE )
    {
      manager.mainDirector.currentUI = oldUI;
    }

    store.onGiveCoins -= OnGetCoins;
  }

  void ReallyHide()
  {
  	Reset();
    
    gameObject.SetActive( false );
    // Pivot is restored so a later Show without animation appears centred.
    rect.pivot = new Vector2( .5f, .5f );
  }

  void ExitAnimation()
  {
    rect.DOPivotX( 200, .25f )
      .SetEase( Ease.InQuad )
      .OnComplete( ReallyHide );
  }
  
  
  #endregion

	#region STORE BUY
	
	/// <summary>
	/// Each buy button plays the click sound and passes an asset type to the store; delivered coins
	/// come back through onGiveCoins to OnGetCoins.
	/// </summary>
	public void Buy100Coins()
	{
    audioDirector.ButtonClick();
    BuyCoins( Store.ASSETTYPES.COINS250 );
	}
  public void Buy1kCoins()
  {
    audioDirector.ButtonClick();
		BuyCoins( Store.ASSETTYPES.COINS600 );
  }

	public void Buy10kCoins()
	{
    audioDirector.ButtonClick();
		BuyCoins( Store.ASSETTYPES.COINS1200 );
	}
	
  public void RemoveAds()
  {
    audioDirector.ButtonClick();
    store.RemoveAds();
	}
  #endregion

	#region STORE BUY IN GAME
	
	void BuyCoins( Store.ASSETTYPES t )
	{
    store.BuyCoins( t );
	}
  #endregion
  
  void OnDestroy()
  {
  	store.onGiveCoins -= OnGetCoins;
  }

  /// <summary>
  /// Only plays the click sound and lowers background audio when opened from the main menu; it does
  /// not hide the store.
  /// </summary>
  public void BackButton()
  {
    if( oldUI == UI.MAINMENU )
    {
      manager.backgroundPlayer.ToggleAudioVolume( false );
    }

    audioDirector.ButtonClick();
  }
}
