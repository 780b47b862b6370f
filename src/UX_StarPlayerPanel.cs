/*
 * Detail panel for one star player. Show fills the texts and a spinning 3D model from the star
 * data set, then shows either the slot picker (owned) or a locked overlay with unlock level and
 * price. AddStarPlayer writes the star into one of three stored team slots, swapping out whoever
 * held that slot. BuyStarPlayer runs a store purchase through temporary event handlers. Init must
 * run first; Show saves the app's current UI state and Hide restores it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

[RequireComponent(typeof(CanvasGroup))]
public class UX_StarPlayerPanel : MonocleBehaviour
{
  //Parent select
  UX_StarPlayerSelect starSelect;
  
  //UI
  public Text playerName;
  public UX_Text description;
  public Text duration;
  public Text cost;
  public UX_SelectedStarPlayers selected;
  public RectTransform lockedState;
  public RectTransform lockedStatePanel;
  public UX_Text lockedStateText;
  public RectTransform otherParts;
  public UX_StarPlayerUnlocked starUnlocked;
  public Text actualPrice;

  //Audio
  AudioDirector audioDirector;

  //Data
  StarPlayerSet starDataSet;
  GameStorage gameStorage;
  StoreDirector store;

  //Star Model
  GameObject model;
  /// <summary>
  /// Id of the star on display; set by Show and read by AddStarPlayer and BuyStarPlayer, so both
  /// act on the last shown star.
  /// </summary>
  int currentId;
  public UX_StarPlayerStudio starPlayerStudio;
  public RectTransform coinTransform;

  //Back UI
  UI oldUI = UI.NONE;
  
  //CanvasGroup
  CanvasGroup group;

  #region INIT

  /// <summary>
  /// Initialize UX
  /// </summary>
  /// <param name="s">Parent manager</param>
  public void Init( UX_StarPlayerSelect s )
  {
    group = GetComponent<CanvasGroup>();
   
    starSelect = s;
    
    //Audio
    audioDirector = s.manager.mainDirector.audioDirector;
    
    //Get Data
    starDataSet = s.manager.mainDirector.starPlayerDirector.starPlayerSet;
    gameStorage = s.manager.mainDirector.gameStorage;
    store = s.manager.mainDirector.storeDirector;

    selected.Init( s );
    starUnlocked.Init( s.manager );

    oldUI = UI.NONE;

    Initialize();
  }
  
  #endregion

  #region NAVIGATION

  public void Show( int id, bool animate = true )
  {
    currentId = id;
    StarPlayerData d;
    bool hasStar = false;
    
    // Hides the selected-players strip instantly so the panel takes its place; Hide shows it
    // again.
    starSelect.selectedPlayers.Hide( false );
    
    if( starDataSet.starPlayerData.TryGetValue( id, out d ) )
    {
      //Set text
      playerName.text = d.playerName;
      description.dynamicText = d.description;
      duration.text = d.duration + " s";
      cost.text = d.cost.ToString();

      //Show player
      starPlayerStudio.AddModel( d.starPlayerModel, 13, true );

      // Ownership picks the layout: owned stars get the slot picker, others the locked overlay.
      hasStar = store.HasStarPlayer( id );
      
      if( hasStar )
      {
        lockedState.gameObject.SetActive( false );
      }
      else
      {
        // The locked text is a text key and the unlock level joined by a comma, e.g. level 7 gives
        // "STAR_DESCRIPTION_UNLOCK_01,7".
        int level = starSelect.manager.mainDirector.levelDirector.UnlockStarAtLevel( id );
        lockedStateText.dynamicText = "STAR_DESCRIPTION_UNLOCK_01," + level;
        
        actualPrice.text = store.GetStarPrice( id );
        // The coin display is hidden while the locked overlay shows; Hide turns it back on.
        coinTransform.gameObject.SetActive( false );
      }
    }

    if( animate )
    {
      EntryAnimation( hasStar );
    }
    else
    {
      gameObject.SetActive( true );
      if( !hasStar )
      {
        lockedState.gameObject.SetActive( true );
      }
      else
      {
        selected.Show( hasStar, true );
      }
      otherParts.gameObject.SetActive( true );
      // Pivot Y of 0 is the overlay's resting place; EntryAnimation starts it at 2 and
      // ExitAnimation slides it back to 2.
      lockedStatePanel.pivot = new Vector2( .5f, 0 );
      Debug.Log( "STAR DATA NOT FOUND" );
    }
    
    // Saves the screen state for Hide to restore; a second Show before Hide saves
    // STARPLAYERDETAILS instead.
    oldUI = starSelect.manager.mainDirector.currentUI;
    starSelect.manager.mainDirector.currentUI = UI.STARPLAYERDETAILS;
  }
  
  /// <summary>
  /// Waits 0.25 s, the same delay as the studio's model scale-in, then activates the panel; for a
  /// locked star the overlay drops in by tweening its pivot Y from 2 to 0 over 0.25 s after a
  /// further 0.1 s.
  /// </summary>
  void EntryAnimation( bool hasStar )
  {   
    var seq = DOTween.Sequence();
    seq.AppendInterval( .25f );
    seq.AppendCallback( () => {
      
      gameObject.SetActive( true );
      otherParts.gameObject.SetActive( true );
      if( !hasStar )
      {
        lockedState.gameObject.SetActive( true );
        
        lockedStatePanel.pivot = new Vector2( .5f, 2 );
        lockedStatePanel.DOPivotY( 0, .25f )
          .SetEase( Ease.OutQuad )
          .SetDelay( .1f );
      }
      else
      {
        selected.Show( hasStar, true );
      }

    });
  }
  
  public void Hide( bool animate = false )
  {
    // Brings the selected-players strip back, then hides this panel's own slot picker.
    starSelect.selectedPlayers.Show( animate, false );
    
    selected.Hide( animate );

    if( animate )
    {
      ExitAnimation();
    }
    else
    {
      ReallyHide();
    }
    
    //Return to old state
    if( oldUI != UI.NONE )
    {
      // Restores the state saved by Show and clears it, so a second Hide leaves currentUI alone.
      starSelect.manager.mainDirector.currentUI = oldUI;
      oldUI = UI.NONE;
    }
    
    // Drops any purchase handlers still attached, so a purchase finishing after the panel closed
    // does not update it.
    ResetPurchase();

    starSelect.UpdateIcons();

    coinTransform.gameObject.SetActive( true );

  }

  void ExitAnimation()
  {
    // Fades over 0.2 s and only then deactivates; the locked overlay slides up at the same time if
    // it is showing.
    group.DOFade( 0, .2f )
      .OnComplete( ReallyHide );

    if( lockedState.gameObject.activeSelf )
    {
      lockedStatePanel.DOPivotY( 2, .2f )
        .SetEase( Ease.InQuad );
    }
  }
  
  /// <summary>
  /// Alpha goes back to 1 because the exit fade left it at 0 and Show never sets it; the model is
  /// removed without animation.
  /// </summary>
  void ReallyHide()
  {
    gameObject.SetActive( false );
    starPlayerStudio.RemoveModel( false );
    lockedState.gameObject.SetActive( false );
    group.alpha = 1;

    otherParts.gameObject.SetActive( false );
  }
  
  #endregion

  #region STAR PLAYER ADD

  /// <summary>
  /// Stores star currentId in slot slotId (0-2) of the three saved star slots, where 0 means empty.
  /// If the star already sits in another slot the two swap: slots (11, 12, 0), slot 0, star 12
  /// gives (12, 11, 0). If it is new and a slot is free, the slot's old star moves to the first
  /// free slot: (11, 0, 0), slot 0, star 13 gives (13, 11, 0). With all slots full, the old star is
  /// overwritten.
  /// </summary>
  public void AddStarPlayer( int slotId )
  {
    audioDirector.ButtonClick();

    //current star
    int star = currentId;

    //Guard
    if( !store.HasStarPlayer( star ) )
    {
        return;
    }
    
    //Others
    int player1 = gameStorage.starPlayer_1;
    int player2 = gameStorage.starPlayer_2;
    int player3 = gameStorage.starPlayer_3;
    
    //All filled?
    bool allFilled = true;
    // Any zero means a free slot exists, which lets the displaced star move there instead of being
    // dropped.
    if( player1 == 0 || player2 == 0 || player3 == 0 )
    {
      allFilled = false;
    }

    //Switch Pick
      switch( slotId )
      {
        case 0:
          //Already there?
          {
          if( player1 == star )
          {
            // Already in this slot: leaves the switch with nothing written, but the refresh and
            // Hide below still run.
            break;
          }
          else if( player2 == star )
          {
            int temp = player1;
            gameStorage.starPlayer_2 = temp;
            selected.Replace( temp, 1 );
          }
          else if( player3 == star )
          {
            int temp = player1;
            gameStorage.starPlayer_3 = temp;
            selected.Replace( temp, 2 );
          }
          else if( !allFilled )
          {
            //Things to swap?
            if( player1 != 0 )
            {
              int temp = player1;
              if( player2 == 0 )
              {
                gameStorage.starPlayer_2 = temp;
                selected.Replace( temp, 1 );
              }
              else if( player3 == 0 )
              {
                gameStorage.starPlayer_3 = temp;
                selected.Replace( temp, 2 );
              }
            }
          }
            
            gameStorage.starPlayer_1 = star;
            selected.Replace( star, slotId );
          }
          break;
        case 1:
          //Already there?
          {
            if( player2 == star )
            {
              break;
            }
            else if( player1 == star )
            {
            int temp = player2;
            gameStorage.starPlayer_1 = temp;
            selected.Replace( temp, 0 );
            }
            else if( player3 == star )
            {
              int temp = player2;
            gameStorage.starPlayer_3 = temp;
            selected.Replace( temp, 2 );
            }
          else if( !allFilled )
          {
            //Things to swap?
            if( player2 != 0 )
            {
                int temp = player2;
                if( player1 == 0 )
                {
                  gameStorage.starPlayer_1 = temp;
                  selected.Replace( temp, 0 );
                }
              else if( player3 == 0 )
                {
                  gameStorage.starPlayer_3 = temp;
                  selected.Replace( temp, 2 );
                }
            }
          }
            
            gameStorage.starPlayer_2 = star;
            selected.Replace( star, slotId );
          }
          break;
        case 2:
          //Already there?
          {
            if( player3 == star )
            {
              break;
            }
            else if( player1 == star )
            {
              int temp = player3;
              gameStorage.starPlayer_1 = temp;
              selected.Replace( temp, 0 );
            }
            else if( player2 == star )
            {
              int temp = player3;
              gameStorage.starPlayer_2 = temp;
              selected.Replace( temp, 1 );
            }
          else if( !allFilled )
          {
            //Things to swap?
            if( player3 != 0 )
            {
                int temp = player3;
                if( player1 == 0 )
                {
                  gameStorage.starPlayer_1 = temp;
                  selected.Replace( temp, 0 );
                }
              else if( player2 == 0 )
                {
                  gameStorage.starPlayer_2 = temp;
                  selected.Replace( temp, 1 );
                }
            }
          }
            
            gameStorage.starPlayer_3 = star;
            selected.Replace( star, slotId );
          }
          break;
      }

    // Refreshes the team from the stored slots, then closes the panel without animation.
    starSelect.manager.UpdateStarPlayers();

    Hide( false );
  }
  #endregion

  #region BUY STAR
  
  /// <summary>
  /// All three handlers are attached just before the request and removed by ResetPurchase when the
  /// store reports an error, success or cancel, or when the panel is hidden.
  /// </summary>
  public void BuyStarPlayer()
  {
    store.onMarketError += OnError;
    store.onPurchase += OnPurchaseStarPlayer;
    store.onPurchaseCancelled += PurchaseCancelled;

    store.BuyStarPlayer( currentId );
  }

  void OnError( int i )
  {
    ResetPurchase();
  }

  void OnPurchaseStarPlayer( string s, string orderId )
  {
    // On success shows the unlocked banner for currentId and switches from the locked overlay to
    // the slot picker.
    starUnlocked.Show( currentId, true );
    lockedState.gameObject.SetActive( false );
    selected.Show( true, false );
    ResetPurchase();
  }

  void PurchaseCancelled()
  {
    ResetPurchase();
  }

  void ResetPurchase()
  {
    store.onMarketError -= OnError;
    store.onPurchase -= OnPurchaseStarPlayer;
    store.onPurchaseCancelled -= PurchaseCancelled;
  }

  #endregion
}
