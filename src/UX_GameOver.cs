/*
 * Runs the game-over screen. Show stores any new high score and syncs it with the leaderboard
 * score, then positions the background camera. When the UI is already in the game-over state, it
 * also grants XP and animates the level meter. Level-ups raised during GiveXP collect in levelSet.
 * When the meter completes, ShowAllUnlocks turns them into star and jersey ID queues, and the
 * camera tween ends in EntryAnimation, which slides the bars in and opens the first unlock panel
 * through StartUnlocks. Each unlock panel's Hide calls StartUnlocks again, so panels appear one at
 * a time. MiddleBarLogic picks a single middle-bar button from counters kept in GameStorage.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;

using UnityEngine.UI;

public class UX_GameOver : MonocleBehaviour
{
    [HideInInspector]
    public UX_Manager manager;
    AdsDirector adsDirector;

    public Vector3 gameOverCameraPosition;
    public Vector3 gameOverCameraStartPosition;
    public Vector3 gameOverCameraRotation;
    public UX_GameOverScoreBoard scoreboard;
    public UX_PeriodicReward perodicReward;
    public UX_PeriodicTimer perodicTimer;
    public UX_LevelMeter levelMeter;
    public UX_StarPlayerUnlocked starPlayerUnlocked;
    public UX_JerseyUnlocked jerseyUnlocked;
    public RectTransform middleBar;
    public RectTransform bottomBar;
    public RectTransform coinsRect;
    public GameObject middle;
    public GameObject bottom;
    public GameObject gift;
    public GameObject giftText;
    public GameObject ads;
    public GameObject adsText;
    public GameObject share;
    public GameObject shareText;
    public GameObject rate;
    public GameObject rateText;
    public GameObject photo;
    public Image outlineImage;
    private bool isSharing = false;
    public Image ShareImage;
    /// <summary>
    /// Indexed by the share director's random number in Show, so that number must stay below the
    /// array length.
    /// </summary>
    public Sprite[] spriteList;
    public GameObject TapAnim;

    Image GiftButtonImage;
    Button GiftButton;

    Image AdsButtonImage;
    Button AdsButton;

    Image SharImage;
    Button SharButton;

    Image RateButtonImage;
    Button RateButton;

    RectTransform rectPhoto;
    /// <summary>
    /// True while the photo still has its tilted thumbnail shape; ShareButton flattens it once and
    /// then clears this.
    /// </summary>
    bool isRectPhoto = false;
    /// <summary>
    /// Set by MiddleBarLogic when it picks a share button; PhotoTween consumes it so the photo
    /// animates at most once per qualifying Show.
    /// </summary>
    bool activePhoto = false;

    Image middleBarImage;

    UX_Coins coins;

    private MainDirector mainDirector;
    private LevelDirector levelDirector;
    private AudioDirector audioDirector;
    private StoreDirector storeDirector;
    EventsDirector eventsDirector;
    private GameStorage gameStorage;

    /// <summary>
    /// One LevelData per level gained during this screen, appended by OnLevelChange and flattened
    /// by ShowAllUnlocks.
    /// </summary>
    List<LevelData> levelSet;
    List<int> starIDs;
    List<int> jerseyIDs;
    /// <summary>
    /// Read positions into starIDs and jerseyIDs used by StartUnlocks; reset whenever the queues
    /// are rebuilt or cleared.
    /// </summary>
    int starCount = 0;
    int jerseyCount = 0;

    /// <summary>
    /// Non-null only while the share flatten tween runs, so extra taps on ShareButton are ignored
    /// until it completes.
    /// </summary>
    Sequence seqq;
    private bool shareHighScore = false;
    /// <summary>
    /// High score from before this run; MiddleBarLogic compares the current score with it to detect
    /// a new record.
    /// </summary>
    int oldHighScore;

    /// <summary>
    /// Caches directors and component references and initializes the child panels; Show and the
    /// button handlers depend on these, so this must run first.
    /// </summary>
    public void Init(UX_Manager m)
    {
        manager = m;
        mainDirector = m.mainDirector;
        audioDirector = mainDirector.audioDirector;
        adsDirector = mainDirector.adsDirector;
        levelDirector = mainDirector.levelDirector;
        storeDirector = mainDirector.storeDirector;
        eventsDirector = mainDirector.eventsDirector;
        gameStorage = mainDirector.gameStorage;
        coins = coinsRect.GetComponent<UX_Coins>();

        perodicTimer.Init(m);
        perodicReward.Init(m);
        scoreboard.Init(m);
        levelMeter.Init(m);
        starPlayerUnlocked.Init(m);
        jerseyUnlocked.Init(manager);

        coins.Init(m.mainDirector);

        levelSet = new List<LevelData>();
        starIDs = new List<int>();
        jerseyIDs = new List<int>();

        middleBarImage = middle.GetComponent<Image>();
        rectPhoto = photo.GetComponent<RectTransform>();

        GiftButtonImage = gift.GetComponent<Image>();
        GiftButton = gift.GetComponent<Button>();

        AdsButtonImage = ads.GetComponent<Image>();
        AdsButton = ads.GetComponent<Button>();

        SharImage = share.GetComponent<Image>();
        SharButton = share.GetComponent<Button>();

        RateButtonImage = rate.GetComponent<Image>();
        RateButton = rate.GetComponent<Button>();

        Initialize();
    }

	/// <summary>
	/// The stored high score becomes the largest of itself, the current score and the leaderboard
	/// score, and the leaderboard score then matches it. Example: stored 100, score 120,
	/// leaderboard 150 makes both 150; with leaderboard 90, stored becomes 120 and the leaderboard
	/// value is set to 120.
	/// </summary>
	public void Show ( bool animate = false )
	{
        oldHighScore = gameStorage.PlayerHighScore;
        if(mainDirector.currentScore > gameStorage.PlayerHighScore)
        {
            gameStorage.PlayerHighScore = mainDirector.currentScore;
        }

        if(mainDirector.leaderBoardsDirector.currentPlayerScore > gameStorage.PlayerHighScore)
        {
            gameStorage.PlayerHighScore = (int) mainDirector.leaderBoardsDirector.currentPlayerScore;
        }
        else
        {
            mainDirector.leaderBoardsDirector.currentPlayerScore = gameStorage.PlayerHighScore;
        }

        TapAnim.SetActive(false);

        bottom.SetActive(true);
        middle.SetActive(true);

		gameObject.SetActive ( true );


		scoreboard.UpdateScore();

		//Set up the level meter...

		levelDirector.onLevelChange -= OnLevelChange;
		// Removing before adding keeps one subscription across repeated Show calls; a delegate
		// added twice would fire twice and duplicate levelSet entries.
		levelDirector.onLevelChange += OnLevelChange;

		levelMeter.SetBar ();

		// Captured before GiveXP runs, so AnimateBar can fill from the pre-run XP and level.
		float startXP = levelDirector.currentXP;
		int startLevel = levelDirector.currentLevel;

        // Dims the ads, share and rate buttons, and the gift button too when no gift is ready,
        // before MiddleBarLogic re-enables the chosen one.
        Deactivate();
        // Animated entry moves the camera over one second and then runs EntryAnimation. Without
        // animation, a score of zero or less jumps to the final view and runs EntryAnimation at
        // once. A positive score parks the camera at the start position, and
        // TweenCameraToFinalPositon finishes the move after the level bar completes.
        if (animate)
        {
            ResetButtons();

            manager.backgroundCamera.LookAtPos(gameOverCameraPosition, gameOverCameraRotation, 1, delegate {
                EntryAnimation();
            }, 0);
        }
        else
        {
            ResetButtons();

            if (mainDirector.currentScore <= 0)
            {
                manager.backgroundCamera.LookAtPos(gameOverCameraPosition, gameOverCameraRotation, 0, delegate {
                    EntryAnimation();
                }, 0);
            }
            else
            {
                manager.backgroundCamera.LookAtPos(gameOverCameraStartPosition, gameOverCameraRotation, 0, delegate {
                }, 0);
            }
        }

		// Tested before currentUI is set to GAMEOVER below, so XP, events and leaderboard posting
		// only happen when the caller has already put the UI in the game-over state.
		if( manager.mainDirector.currentUI == UI.GAMEOVER)
		{
            perodicTimer.StartTimer();

            isRectPhoto = true;
            photo.SetActive(false);
            activePhoto = false;

            ShareImage.sprite = spriteList[manager.mainDirector.shareDirector.GetShareImageRandomNumber()];


			starPlayerUnlocked.Hide ( false );
			jerseyUnlocked.Hide ( false );

			// The same remove-then-add pattern as above. TweenCameraToFinalPositon is added before
			// ShowAllUnlocks, so it is invoked first when the bar completes.
			levelMeter.onLevelBarFilling -=ActiveLevelPlusParticle;
			levelMeter.onLevelBarFilling +=ActiveLevelPlusParticle;

			levelMeter.onLevelBarComplete -= TweenCameraToFinalPositon;
			levelMeter.onLevelBarComplete += TweenCameraToFinalPositon;
			levelMeter.onLevelBarComplete -= ShowAllUnlocks;
			levelMeter.onLevelBarComplete += ShowAllUnlocks;


			eventsDirector.SendLevelCompleteEvent(mainDirector.currentScore.ToString());

            if (storeDirector.HasAds())
            {
                eventsDirector.SendplayerDiesEvent(string.Empty);
            }
			// Any onLevelChange raised during GiveXP lands in levelSet through OnLevelChange, so
			// the unlocks are known by the time the bar completes.
			levelDirector.GiveXP ( mainDirector.currentScore );

            levelMeter.AnimateBar(startXP, startLevel);

            // Hides every middle-bar button so MiddleBarLogic shows only the one it picks.
            DeActivateObject();
            isSharing = false;
            MiddleBarLogic();

            mainDirector.leaderBoardsDirector.PostScore(mainDirector.currentScore);
            mainDirector.leaderBoardsDirector.GetFriendsScores();
        }
        manager.mainDirector.currentUI = UI.GAMEOVER;
    }

	void ActiveLevelPlusParticle ()
	{
		scoreboard.ToggleParticle ( true );
	}

	void TweenCameraToFinalPositon ()
	{
        // Half-second camera move. When it finishes, the score particle is hidden, coroutines stop
        // and EntryAnimation starts.
        manager.backgroundCamera.LookAtPos(gameOverCameraPosition, gameOverCameraRotation, 0.5f, delegate { DeActiveLevelPlusParticle();  }, 0);
	}

	void DeActiveLevelPlusParticle()
	{
		scoreboard.ToggleParticle( false );
        StopAllCoroutines();
        EntryAnimation();
    }

    /// <summary>
    /// Starting pivots for EntryAnimation: middle bar y 1.6, bottom bar y 2.2 and coins x 1. The
    /// tweens bring these to 0.5, 0 and 0.
    /// </summary>
    void ResetButtons()
    {
        middleBar.pivot = new Vector2(0.5f, 1.6f);
        bottomBar.pivot = new Vector2(0.5f, 2.2f);
        coinsRect.pivot = new Vector2(1, 1);
    }

	/// <summary>
	/// StartUnlocks runs first. The bottom bar then overshoots to pivot 1.3 in 0.3 s, then settles
	/// to 0 while the middle bar moves to 0.5. Coins slide in over 0.4 s, and PhotoTween runs last,
	/// about 1 s in.
	/// </summary>
	void EntryAnimation ()
	{
        Sequence seq = DOTween.Sequence();

        seq.AppendCallback(StartUnlocks);

        seq.Append(bottomBar.DOPivotY(1.3f, 0.3f).SetEase(Ease.OutBack));

        seq.Append(bottomBar.DOPivotY(0, 0.3f).SetEase(Ease.OutBack));

        seq.Join(middleBar.DOPivotY(0.5f, 0.3f).SetEase(Ease.OutBack));

        seq.Append(coinsRect.DOPivotX(0, 0.4f).SetEase(Ease.OutBack));

        seq.AppendCallback(PhotoTween);
	}

	/// <summary>
	/// Flattens unlockStars and unlockJerseys of every gained level, in level order, into the
	/// queues and rewinds both read positions; duplicates are kept. Example: levels with stars [3]
	/// and [5,6] give starIDs [3,5,6]. With no levels gained it returns early and changes nothing.
	/// </summary>
	void ShowAllUnlocks ()
	{
        Debug.Log("LEVEL SET" + levelSet.Count);

        if(levelSet.Count <1)
        {
            return;
        }
		for ( int i = 0; i < levelSet.Count; i++ )
		{
			if ( levelSet[i].unlockStars.Count > 0 )
			{
				
					for (int j = 0; j < levelSet[i].unlockStars.Count; j++)
					{
						starIDs.Add(levelSet[i].unlockStars[j]);
					}
				
			}

			if (levelSet[i].unlockJerseys.Count > 0)
			{
			
					for (int j = 0; j < levelSet[i].unlockJerseys.Count; j++)
					{
						jerseyIDs.Add(levelSet[i].unlockJerseys[j]);
					}
				
			}
		}

		starCount = 0;
		jerseyCount = 0;
	}

	/// <summary>
	/// Opens the next queued panel, exhausting stars before jerseys, and does nothing once both are
	/// exhausted. Each panel's Hide calls back here. Example: stars [3] and jerseys [2] show star
	/// 3, then jersey 2, then nothing.
	/// </summary>
	public void StartUnlocks()
	{
		if ( starCount < starIDs.Count )
		{
			ShowStarUnlockedPanel( starIDs[starCount] );
			starCount++;
		}
		else if ( jerseyCount < jerseyIDs.Count )
		{
			ShowJerseyUnlockedPanel( jerseyIDs[jerseyCount] );
			jerseyCount++;
		}
	}

	void ShowStarUnlockedPanel ( int id )
	{
		starPlayerUnlocked.Show ( id );
	}

	void ShowJerseyUnlockedPanel ( int id )
	{
		jerseyUnlocked.Show ( id );
	}

	void UnSub ()
	{
		adsDirector.adStartedCallback -= OnAdStarted;
		adsDirector.adEndedCallback -= OnAdEnded;
		adsDirector.adFailedCallback -= OnAdFailed;
	}

	/// <summary>
	/// Drops the ad and level-change handlers and empties the unlock queues, so the next Show
	/// starts with no unlocks left from this one.
	/// </summary>
	public void Hide ( bool animate = false )
	{
		gameObject.SetActive ( false );

		UnSub ();

		levelDirector.onLevelChange -= OnLevelChange;

		jerseyIDs.Clear ();
		starIDs.Clear ();

		levelSet.Clear ();

		starCount = 0;
		jerseyCount = 0;
	}

	void OnLevelChange ( int currentLevel, LevelData data )
	{
        Debug.Log(currentLevel);
		levelSet.Add ( data );
	}

	public void SwitchToMainMenu ()
	{
        starPlayerUnlocked.starPlayerStudio.ToggleCoinConfetti(false);

        audioDirector.ButtonClick ();

		Hide ( true );
		manager.mainMenu.Show(true, false, 1f);
        manager.mainDirector.currentUI = UI.MAINMENU;
    }

	/// <summary>
	/// Hides both bars so the periodic reward panel is shown on its own.
	/// </summary>
	public void SwitchToRewardMenu ()
	{
		audioDirector.ButtonClick ();

		bottom.SetActive ( false );
		middle.SetActive ( false );

		perodicReward.Show ( true );
	}

	/// <summary>
	/// Only acts when an ad is ready. UnSub runs before adding the handlers so repeated taps keep
	/// one subscription each.
	/// </summary>
	public void VideoAdsButton ()
	{
		//Play Ads!!!
		if ( adsDirector.isAdReady )
		{
			UnSub ();
			adsDirector.adStartedCallback += OnAdStarted;
			adsDirector.adEndedCallback += OnAdEnded;
			adsDirector.adFailedCallback += OnAdFailed;

			adsDirector.ShowVideoAd ();
			audioDirector.ButtonClick ();
		}
		
	}

	/// <summary>
	/// The first tap, while the photo is a thumbnail, tweens it to zero width at the origin over
	/// 0.3 s and shares when the tween completes. Later taps share at once.
	/// </summary>
	public void ShareButton ()
	{

        if (seqq != null)
            return;

        if (isRectPhoto)
        {
            seqq = DOTween.Sequence();
            seqq.Append(rectPhoto.DOSizeDelta(new Vector2(0, 232), 0.3f, false));
            seqq.Join(rectPhoto.DOLocalMove(new Vector3(0, 0, 0), 0.3f, false));
            seqq.OnComplete(()=> {
                isRectPhoto = false;
                manager.mainDirector.shareDirector.ShareScreenshotWithText();

                if (seqq != null)
                {
                    seqq.Kill();
                    seqq = null;
                }
            });
        }
        else
        {
            manager.mainDirector.shareDirector.ShareScreenshotWithText();
        }

        audioDirector.ButtonClick ();

	}

    /// <summary>
    /// Runs only if MiddleBarLogic chose share. It resets the photo to width 250 at (0,230), waits
    /// 1 s, then moves it to (-108,19) at width 75, tilted 22 degrees, over 0.3 s.
    /// </summary>
    void PhotoTween()
    {
        if (activePhoto)
        {
            activePhoto = false;
            ShareImage.SetNativeSize();
            rectPhoto.sizeDelta = new Vector2(250, rectPhoto.sizeDelta.y);
            rectPhoto.transform.localPosition = new Vector3(0, 230, 0);
            rectPhoto.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            photo.SetActive(true);
            Sequence seq = DOTween.Sequence();
            seq.AppendInterval(1);
            seq.Append(rectPhoto.DOLocalMove(new Vector3(-108, 19, 0), 0.3f, false));
            seq.Join(rectPhoto.DOSizeDelta(new Vector2(75, 232), 0.3f, false));
            seq.Join(rectPhoto.DOLocalRotate(new Vector3(0, 0, 22), 0.3f));
        }
    }
    void OnAdStarted ()
	{
		audioDirector.OnPauseMenu ();
	}

	void OnAdFailed ()
	{
		OnCloseAd ();
	}

	/// <summary>
	/// Grants 25 coins. Zeroing the shown count and bumping the disable count, which is normally 0
	/// here, to 1 makes MiddleBarLogic hold back the ad button for the next three screens.
	/// </summary>
	void OnAdEnded ()
	{
		storeDirector.GiveCoins ( 25 );

        // custom event: coincollected
        eventsDirector.SendCustomEvent("CoinCollected 25");

        starPlayerUnlocked.starPlayerStudio.ToggleCoinConfetti(true);
        gameStorage.GameOverAdButtonShownCount = 0;
        gameStorage.GameOverAdDisableCount++;
        OnCloseAd ();
	}

	/// <summary>
	/// Shared by the ended and failed ad paths. It removes the ad button, switches the bar to gift
	/// colours at roughly 59% opacity, and shows the gift button enabled or dimmed depending on the
	/// periodic timer.
	/// </summary>
	void OnCloseAd ()
	{
		audioDirector.OnUnPauseMenu ();

        DeActiveButton(AdsButton, AdsButtonImage);
        AdsButton.enabled = false;
        AdsButtonImage.color = new Color(1, 1, 1, 0.5f);

        adsText.SetActive(false);
        ads.SetActive(false);
        ads.GetComponent<UX_BlinkEffect>().OnDisableBar();

        middleBarImage.color = new Color32(255,204,0, (byte)(255 * 0.5882353f));
        outlineImage.color = new Color32(230, 184, 0, (byte)(255 * 0.5882353f));

        if (perodicTimer.isGiftAvailable())
        {
            giftText.SetActive(true);
            ActiveButton(gift, GiftButton, GiftButtonImage);
        }
        else
        {
            gift.SetActive(true);
            giftText.SetActive(true);
            DeActiveButton(GiftButton, GiftButtonImage);
            gift.GetComponent<UX_BlinkEffect>().OnDisableBar();
        }

    }

    #region Buttons Controlling

    /// <summary>
    /// Hides the objects outright, whereas Deactivate only disables and dims buttons.
    /// </summary>
    void DeActivateObject()
    {
        photo.SetActive(false);
        giftText.SetActive(false);
        gift.SetActive(false);
        adsText.SetActive(false);
        ads.SetActive(false);
        shareText.SetActive(false);
        share.SetActive(false);
        rateText.SetActive(false);
        rate.SetActive(false);
    }

    void Deactivate()
	{
        if (!perodicTimer.isGiftAvailable())
        {
            gift.GetComponent<UX_BlinkEffect>().OnDisableBar();
            DeActiveButton(GiftButton, GiftButtonImage);
        }
        DeActiveButton( AdsButton, AdsButtonImage);
         DeActiveButton(SharButton, SharImage);
        DeActiveButton( RateButton, RateButtonImage);
    }


	/// <summary>
	/// A DOFade with zero duration sets full alpha immediately.
	/// </summary>
	void ActiveButton ( GameObject g, Button b, Image i)
	{
        g.SetActive(true);
        b.enabled = true;
		i.DOFade (1, 0);
	}

	void DeActiveButton ( Button b, Image i )
	{
		b.enabled = false;
        i.DOFade(0.5f, 0);
    }

    /// <summary>
    /// Chooses one middle-bar button in priority order: a ready gift, share on a new record, an ad
    /// if ready and not throttled, share within 20 points of the high score, a 50% chance of rate
    /// if not yet rated, and otherwise a dimmed gift.
    /// </summary>
    void MiddleBarLogic()
    {
        bool disableAds = false;
        bool buttonAdDisable = false;

        if (gameStorage.GameOverAdButtonShownCount <= 0)
        {
            disableAds = false;
        }

        // At 3 or more shows the ad is held back and the count drops by one, so 3 skips, 2 allows
        // the ad and makes 3 again, and the ad appears on alternate screens.
        if (gameStorage.GameOverAdButtonShownCount >= 3)
        {
            disableAds = true;
            gameStorage.GameOverAdButtonShownCount--;
        }
        else
        {
            if(disableAds)
                gameStorage.GameOverAdButtonShownCount--;
        }

        // After a watched ad the count is 1, then 2, 3 and 4 across the next three screens, with
        // the ad suppressed each time. On the fourth screen, 4 resets it to 0 and allows the ad.
        if(gameStorage.GameOverAdDisableCount != 0)
        {
            buttonAdDisable = true;
            if(gameStorage.GameOverAdDisableCount >= 4)
            {
                buttonAdDisable = false;
                gameStorage.GameOverAdDisableCount = 0;
            }
            else
            {
                gameStorage.GameOverAdButtonShownCount = 0;
                gameStorage.GameOverAdDisableCount++;
            }
        }

        if (perodicTimer.isGiftAvailable())
        {
            // Cleared the first time, so while the stored flag stays false the tap animation never
            // shows again.
            if(gameStorage.hasNotShownTapAnimation)
            {
                gameStorage.hasNotShownTapAnimation = false;
                TapAnim.SetActive(true);
            }
            giftText.SetActive(true);
            ActiveButton(gift, GiftButton, GiftButtonImage);
            middleBarImage.color = new Color32(255, 204, 0, (byte)(255 * 0.5882353f));
            outlineImage.color = new Color32(230, 184, 0, (byte) (255 * 0.5882353f) );
        }
        else if (mainDirector.currentScore > oldHighScore)
        {
            shareHighScore = true;
            shareText.SetActive(true);
            ActiveButton(share, SharButton, SharImage);
            isSharing = true;
            activePhoto = true;
            middleBarImage.color = new Color32(148, 11, 2, (byte)(255 * 0.5882353f));
            outlineImage.color = new Color32(120, 9, 2, (byte)(255 * 0.5882353f));
        }
        else if (adsDirector.isAdReady && !disableAds && !buttonAdDisable)
        {
            gameStorage.GameOverAdButtonShownCount++;
            adsText.SetActive(true);
            ActiveButton(ads, AdsButton, AdsButtonImage);
            middleBarImage.color = new Color32(212, 61, 14, (byte) (255 * 0.5882353f) );
            outlineImage.color = new Color32(192, 55, 13, (byte) (255 * 0.5882353f) );
        }
        else if (mainDirector.currentScore > gameStorage.PlayerHighScore - 20)
        {
            shareHighScore = false;
            isSharing = true;
            activePhoto = true;
            shareText.SetActive(true);
            ActiveButton(share, SharButton, SharImage);
            middleBarImage.color = new Color32(148, 11, 2, (byte) (255 * 0.5882353f) );
            outlineImage.color = new Color32(120, 9, 2, (byte) (255 * 0.5882353f) );
        }
        else
        {
            // The integer Random.Range excludes its upper bound, giving 1 to 100, so the rate
            // button has a 50% chance.
            int random = Random.Range(1, 101);
            if (random <= 50 && gameStorage.hasNotRatedGame)
            {
                rateText.SetActive(true);
                ActiveButton(rate, RateButton, RateButtonImage);
                middleBarImage.color = new Color32(5, 48, 101, (byte) (255 * 0.5882353f) );
                outlineImage.color = new Color32(4, 38, 80, (byte) (255 * 0.5882353f) );
            }
            else
            {
                giftText.SetActive(true);
                gift.SetActive(true);
                DeActiveButton(GiftButton, GiftButtonImage);
                middleBarImage.color = new Color32(255, 204, 0, (byte) (255 * 0.5882353f) );
                outlineImage.color = new Color32(230, 184, 0, (byte) (255 * 0.5882353f) );
            }
        }
    }

    /// <summary>
    /// Shares directly without the photo flatten tween used by ShareButton.
    /// </summary>
    public void ShareButtonGUI()
    {
        audioDirector.ButtonClick();
        manager.mainDirector.shareDirector.ShareScreenshotWithText();
    }

	public void RateUsGUI ()
	{
		audioDirector.ButtonClick ();
		Application.OpenURL ( "market://details?id=com.example.OneMorePass" );
	}

    public void RateUsGUI_MiddleBar()
    {
        // Clearing this flag keeps MiddleBarLogic from picking the rate button again.
        gameStorage.hasNotRatedGame = false;
        audioDirector.ButtonClick();
        Application.OpenURL("market://details?id=com.example.OneMorePass");
    }

    public void ShowLeaderboards ()
	{
		audioDirector.ButtonClick ();
		manager.mainDirector.leaderBoardsDirector.ShowLeaderboards ();
	}

    /// <summary>
    /// Only turns off coin confetti and plays the click; it does not hide this screen.
    /// </summary>
    public void BackButton()
    {
        starPlayerUnlocked.starPlayerStudio.ToggleCoinConfetti(false);
        audioDirector.ButtonClick();
    }

	#endregion
}
