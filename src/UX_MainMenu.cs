/*
 * Drives the main menu panel. Show reloads level data, refreshes the three-slot star player
 * loadout, moves the background camera to the menu pose and plays the button entry tween from that
 * camera call. Show also records the UI it replaced so Hide can restore it. Most buttons are gated
 * by buttonsWork, which is cleared once a game starts and is set true again only in Init.
 * PlayWithStars charges actualPlayCost, which UpdateLoadout computes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;


public class UX_MainMenu : MonocleBehaviour
{
	[HideInInspector]
	public UX_Manager manager;

	public UX_DropDown dropDownUX;
	public Vector3 mainMenuPosition;
	public Vector3 mainMenuRotation;

	public RectTransform freePlay;
	public RectTransform playWithStars;
	public RectTransform jerseyButton;
	public RectTransform storeButton;

	public RectTransform coinsRect;
	public RectTransform costIcon;
	public RectTransform dropDown;
	public RectTransform playText;
	public RectTransform unlockAtLevel4;
	UX_Coins coins;


	public Image playWithStarsButton;

	public List<Image> loadoutImages;
	public Sprite emptySprite;
	public Text totalCostText;
	public UX_LevelMeter levelMeter;

	StarPlayerSet starPlayerSet;
	GameStorage gameStorage;
	LevelDirector levelDirector;
	StoreDirector store;
	AudioDirector audioDirector;
	UX_BackgroundPlayer backgroundPlayer;
	/// <summary>
	/// This is the summed cost of the filled slots, last computed by UpdateLoadout, and it is what
	/// PlayWithStars checks and removes from the coins.
	/// </summary>
	int actualPlayCost;

	/// <summary>
	/// FreePlay clears this flag, and so does PlayWithStars when the player can pay. Only Init sets
	/// it back to true, so the guarded buttons stay dead until then; ShowLeaderboards and
	/// ShowAchievements ignore it.
	/// </summary>
	bool buttonsWork = true;
	/// <summary>
	/// Holds the UI that was current before Show. Hide restores it unless it is still NONE.
	/// </summary>
	UI oldUI;


	public void Init(UX_Manager m)
	{
		manager = m;
		audioDirector = m.mainDirector.audioDirector;

		gameStorage = m.mainDirector.gameStorage;
		levelDirector = m.mainDirector.levelDirector;
		store = m.mainDirector.storeDirector;
		starPlayerSet = m.mainDirector.starPlayerDirector.starPlayerSet;
		backgroundPlayer = m.backgroundPlayer;
		coins = coinsRect.GetComponent<UX_Coins>();
		coins.Init(m.mainDirector);
		dropDownUX.Init(m.mainDirector);
		levelMeter.Init(m);

		oldUI = UI.NONE;
		buttonsWork = true;


		Initialize();
	}

	public void Show(bool animate = true, bool delay = true, float moveTime = 1)
	{
		backgroundPlayer.ToggleAudioVolume(false);

		manager.mainDirector.levelDirector.ReloadLevelData();
		UpdateLoadout();
		gameObject.SetActive(true);

		manager.mainDirector.adsDirector.RequestAd();

		if (animate)
		{
			// Pushes the buttons off their resting pivots while the panel is hidden, so
			// EntryAnimation has a starting point to slide them back from.
			ResetButtons();
		}

		float delayTime = 1;
		if (!delay) { delayTime = 0; }

		// The entry tween is started from the callback handed to LookAtPos rather than directly,
		// so the buttons move in step with the camera call. delayTime is 1 by default and 0 when
		// delay is false.
		manager.backgroundCamera.LookAtPos(mainMenuPosition, mainMenuRotation, moveTime, () =>
		{
			if (animate)
				EntryAnimation();
		}, delayTime);

		// Captured before being overwritten so that Hide can hand control back.
		oldUI = manager.mainDirector.currentUI;
		manager.mainDirector.currentUI = UI.MAINMENU;

		levelMeter.SetBar();
		levelDirector.UnlockAllForCurrentLevel();       
		manager.mainDirector.achievementsDirector.CheckStarPlayers();
		manager.mainDirector.achievementsDirector.CheckJerseys();

		// Levels 0 to 2 show the unlock notice in place of the play text. ShowStarPlayerPanel uses
		// the same threshold (currentLevel > 2).
		if (levelDirector.currentLevel < 3)
		{
			unlockAtLevel4.gameObject.SetActive(true);
			playText.gameObject.SetActive(false);
		}
		else
		{
			unlockAtLevel4.gameObject.SetActive(false);
			playText.gameObject.SetActive(true);
		}

		backgroundPlayer.StartAnimation();

		audioDirector.InMenu();
	}

	public void Hide(bool animate = false)
	{
		if (animate)
		{
		}
		else
		{
			gameObject.SetActive(false);
		}

		// NONE is the value Init sets, so if Show never ran, Hide leaves the current UI alone.
		if (oldUI != UI.NONE)
			manager.mainDirector.currentUI = oldUI;
	}

	/// <summary>
	/// Each storage slot holds a star player id, and 0 means empty. A filled slot shows its
	/// unlocked icon and adds its cost. For example, ids 0, 5, 0 with id 5 costing 40 give empty,
	/// icon, empty, a total of 40 and an enabled stars button.
	/// </summary>
	public void UpdateLoadout()
	{

		var id1 = gameStorage.starPlayer_1;
		var id2 = gameStorage.starPlayer_2;
		var id3 = gameStorage.starPlayer_3;

		var totalCost = 0;

		if (id1 != 0)
		{
			StarPlayerData data = null;
			starPlayerSet.starPlayerData.TryGetValue(id1, out data);
			loadoutImages[0].sprite = data.iconUnlocked;
			totalCost += data.cost;
		}
		else
		{
			loadoutImages[0].sprite = emptySprite;
		}

		if (id2 != 0)
		{
			StarPlayerData data = null;
			starPlayerSet.starPlayerData.TryGetValue(id2, out data);
			loadoutImages[1].sprite = data.iconUnlocked;
			totalCost += data.cost;
		}
		else
		{
			loadoutImages[1].sprite = emptySprite;
		}

		if (id3 != 0)
		{
			StarPlayerData data = null;
			starPlayerSet.starPlayerData.TryGetValue(id3, out data);
			loadoutImages[2].sprite = data.iconUnlocked;
			totalCost += data.cost;
		}
		else
		{
			loadoutImages[2].sprite = emptySprite;
		}

		// With all three slots empty the button is dimmed to half alpha and its Button is
		// disabled. The cost icon is hidden, while totalCostText keeps whatever it last showed.
		if (id1 == 0 && id2 == 0 && id3 == 0)
		{
			playWithStarsButton.color = new Color(1, 1, 1, .5f);
			playWithStarsButton.GetComponent<Button>().enabled = false;
			costIcon.gameObject.SetActive(false);

		}
		else
		{
			playWithStarsButton.color = new Color(1, 1, 1, 1);
			playWithStarsButton.GetComponent<Button>().enabled = true;
			costIcon.gameObject.SetActive(true);
            totalCostText.text = totalCost.ToString();

        }

		actualPlayCost = totalCost;
	}

    /// <summary>
    /// No coins are charged here. Clearing buttonsWork stops a second tap from starting another
    /// game.
    /// </summary>
    public void FreePlay()
	{
        if (buttonsWork)
		{
			manager.StartFreeGame();
			buttonsWork = false;

			audioDirector.ButtonClick();
			audioDirector.FadeOut();
			backgroundPlayer.ToggleAudioVolume(true);

			
        }
	}

	public void PlayWithStars()
	{
		if (buttonsWork)
		{
			// Without enough coins the store opens instead and buttonsWork stays true, so the
			// player can return and try again.
			if (store.HasCoins(actualPlayCost))
			{
				store.RemoveCoin(actualPlayCost);
				manager.StartGameWithStarPlayers();
				buttonsWork = false;
				audioDirector.FadeOut();
			}
			else
			{
				manager.store.Show();
			}
			audioDirector.ButtonClick();
			backgroundPlayer.ToggleAudioVolume(true);
		}
	}

	public void ShowJerseyPanel()
	{
		if (buttonsWork)
		{
			audioDirector.ButtonClick();
			dropDownUX.DropUpButton();
			manager.jerseySelect.Show();
			backgroundPlayer.ToggleAudioVolume(true);
		}
	}

	public void ShowStorePanel()
	{
		if (buttonsWork)
		{
			audioDirector.ButtonClick();
			dropDownUX.DropUpButton();
			manager.store.Show();
			backgroundPlayer.ToggleAudioVolume(true);
		}
	}

	public void ShowStarPlayerPanel()
	{
		// Star players stay locked below level 3, which matches the unlock notice in Show.
		if (buttonsWork && levelDirector.currentLevel > 2)
		{
			audioDirector.ButtonClick();
			dropDownUX.DropUpButton();
			manager.starPlayerSelect.Show();
			backgroundPlayer.ToggleAudioVolume(true);
        }
	}

	public void ShowLeaderboards()
	{
		manager.mainDirector.leaderBoardsDirector.ShowLeaderboards();
	}

	public void ShowAchievements()
	{
		manager.mainDirector.achievementsDirector.ShowAchievements();
	}

	/// <summary>
	/// Moves each pivot outside its own rect, which shifts the element away from its anchored
	/// position by some multiple of its size. EntryAnimation then tweens the pivots to 0 (1 for
	/// dropDown), so each element slides back into place.
	/// </summary>
	void ResetButtons()
	{
		jerseyButton.pivot = new Vector2(1, 10f);
		storeButton.pivot = new Vector2(0, 10f);
		freePlay.pivot = new Vector2(.5f, 10f);
		playWithStars.pivot = new Vector2(.5f, 10f);

		coinsRect.pivot = new Vector2(1, 1);
		dropDown.pivot = new Vector2(-1, 1);
	}

	/// <summary>
	/// Runs in two stages. First the four bottom buttons rise together with lengths of 0.2 to 0.6
	/// s. The second Append waits for that group to finish before the coins and drop-down slide in
	/// sideways.
	/// </summary>
	void EntryAnimation()
	{
		Sequence seq = DOTween.Sequence();

		seq.Append(jerseyButton.DOPivotY(0, .2f).SetEase(Ease.OutBack));
		seq.Join(storeButton.DOPivotY(0, .2f).SetEase(Ease.OutBack));
		seq.Join(playWithStars.DOPivotY(0, .4f).SetEase(Ease.OutBack));
		seq.Join(freePlay.DOPivotY(0, .6f).SetEase(Ease.OutBack));

		seq.Append(coinsRect.DOPivotX(0, .4f).SetEase(Ease.OutBack));
		seq.Join(dropDown.DOPivotX(1, .45f).SetEase(Ease.OutBack));
	}




}
