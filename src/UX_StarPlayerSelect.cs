/*
 * Star player selection screen holding the grid of star buttons, the selected-team strip, the
 * detail panel and a coin display, which Init sets up in that order. Show slides the screen in
 * from the left, sets each button's icon by ownership and can open a star's details directly;
 * clicks are ignored until the slide finishes. Hide closes the detail panel, slides out and
 * restores the saved UI state.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

[RequireComponent(typeof(RectTransform))]
public class UX_StarPlayerSelect : MonocleBehaviour 
{
  //Parent
  [HideInInspector]
  public UX_Manager manager;

  //UX
  public UX_StarPlayers starPlayers;
  public UX_SelectedStarPlayers selectedPlayers;
  public UX_StarPlayerPanel starPanel;
  public UX_Coins coins;

  //All buttons
  public List<Image> buttons;
  
  //Back ui
  UI oldUI = UI.NONE;

  //Star Data
  StoreDirector storeDirector;
  StarDict starData;

  //Audio
  AudioDirector audioDirector;

  //RectTransform
  RectTransform rect;

  //Enabled
  bool clickable = false;

  #region INIT
  /// <summary>
  /// Initializes the star player selection screen.
  /// </summary>
  /// <param name="m">The parent UX_Manager.</param>
  public void Init( UX_Manager m )
  {
    rect = GetComponent<RectTransform>();
    
    manager = m;
    clickable = false;
    
    audioDirector = m.mainDirector.audioDirector;
    storeDirector = m.mainDirector.storeDirector;
    starData = m.mainDirector.starPlayerDirector.starPlayerSet.starPlayerData;
    oldUI = UI.NONE;
    
    starPlayers.Init( this );
    selectedPlayers.Init( this );
    starPanel.Init( this );
    coins.Init( m.mainDirector );
    
   
    Initialize();
  }

  #endregion

  #region CLICK

private void ToggleInteraction( bool t = true )
{
  clickable = t;
}

/// <summary>
/// Called by listeners whenever a star player is clicked.
/// </summary>
/// <param name="id">Identifier of the star player.</param>
  public void ClickOnStarPlayer( int id )
  {
    // Ignores clicks until Show has enabled interaction, either at once or when the entry slide
    // ends, and again after Hide.
    if(!clickable)
      return;

    audioDirector.ButtonClick();
    
    selectedPlayers.Hide( true );
    
    starPanel.Show( id, true );
  }

#endregion

#region NAVIGATION
  public void Show( bool animate = true, int id = -1)
  {
    // Kills a running slide, such as an exit still in progress, so its OnComplete cannot
    // deactivate the screen just shown.
    rect.DOKill();
    gameObject.SetActive( true );
    
    selectedPlayers.Show( false, false );

    if( animate )
    {
      ShowEntryAnimation();
    }
    else
    {
      ToggleInteraction( true );
    }

    
    //Hide
    UpdateIcons();
    
    // Closes any detail panel left open from before, without animation.
    starPanel.Hide( false );
    
    //So we can fix it.
    oldUI = manager.mainDirector.currentUI;
    manager.mainDirector.currentUI = UI.STARPLAYER;
    
    selectedPlayers.UpdateCost();

    // Star ids are positive keys such as 11, so the default -1 opens no panel; a given id opens
    // its details without animation.
    if( id > 0 )
    {
      starPanel.Show( id, false );
    }
  }
  
  //Entry Animation
  void ShowEntryAnimation()
  {
    // A pivot X of -200 places the rect far left of its anchor; tweening to 0.5 over 0.25 s slides
    // it to centre.
    rect.pivot = new Vector2( -200, .5f );

    rect.DOPivotX( .5f, .25f )
      .SetEase( Ease.OutQuad )
      .OnComplete( () => {
        ToggleInteraction( true );
      });

  }
  
  #region UPDATE ICONS
  /// <summary>
  /// Button i maps to a star key through ConvertIndexToStarKey, and its sprite is chosen by whether
  /// the store owns that star, so each key needs an entry in starData.
  /// </summary>
  public void UpdateIcons()
  {
    for (int i = 0; i < buttons.Count; i++) 
    {
      int key = ConvertIndexToStarKey (i);
      StarPlayerData d;
      starData.TryGetValue (key, out d );

      if (storeDirector.HasStarPlayer (key)) 
      {
        buttons [i].sprite = d.iconUnlocked;
      } 
      else 
      {
        buttons [i].sprite = d.iconLocked;
      }
    }
  }

    /// <summary>
    /// Five buttons per row; the key is row * 10 + column, both counted from 1. Index 0 gives 11;
    /// index 7 gives row 2, column 3, key 23.
    /// </summary>
    private int ConvertIndexToStarKey (int index)
    {
      int row = index / 5 + 1;
      int col = index % 5 + 1;
      return row * 10 + col;
    }
  #endregion

  #region HIDING

    public void Hide(bool animate = false)
    {
      // Clicks are blocked first so nothing opens during the exit slide.
      ToggleInteraction(false);
      starPanel.Hide();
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
        manager.mainDirector.currentUI = oldUI;
      }
    }

    void ReallyHide()
    {  
        gameObject.SetActive( false );
        rect.pivot = new Vector2( .5f, 0.5f );
    }
    
    void ExitAnimation()
    {
      rect.DOPivotX( -200, .25f )
      .SetEase( Ease.InQuad )
      .OnComplete( ReallyHide );
    }
  
    /// <summary>
    /// Plays the click sound and, if the screen was opened from the main menu, calls the background
    /// player's ToggleAudioVolume(false); it does not hide the screen itself.
    /// </summary>
    public void BackButton()
    {
      if( oldUI == UI.MAINMENU )
      {
        manager.backgroundPlayer.ToggleAudioVolume( false );
      }

      audioDirector.ButtonClick();
    }

  #endregion

#endregion
}
