/*
 * Boots the menu scene. It fetches the shared MainDirector and initializes it, then initializes
 * every panel with a reference back to this manager. It hides all the panels and opens one screen,
 * chosen from the director's current UI state. Panels call back here to start a game, refresh star
 * players or fade out. Back-button presses are also dispatched on that same UI state, which the
 * panels update as they show and hide.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UX_Manager : MonocleBehaviour
{

	[HideInInspector]
	public MainDirector mainDirector;
	private EventsDirector eventsDirector;

	public UX_MainMenu mainMenu;
	public UX_NeoJerseySelect jerseySelect;
	public UX_StarPlayerSelect starPlayerSelect;
	public UX_Store store;
	public UX_GameOver gameOver;
	public UX_BackgroundPlayer backgroundPlayer;
	public UX_BackgroundCamera backgroundCamera;

	public UX_Settings settings;
	
	public UX_Credits credits;
	public UX_Splash splash;
	public UX_Title title;
	
	public LanguageDirector languageDirector;

	/// <summary>
	/// Granted on every Start when above zero, so a value of 50 adds 50 coins each time this scene
	/// starts.
	/// </summary>
	public int freeCoins;

	public Image fadeoutPanel;

	void Start () 
	{
		mainDirector = Singleton<MainDirector>.Instance;
		// Init below reads this director's current UI state and its back button director, and
		// passes it to the language director, so it is initialized first.
		mainDirector.Init ();

		eventsDirector = mainDirector.eventsDirector;

		if (freeCoins > 0) {
			mainDirector.storeDirector.GiveCoins (freeCoins);
		}

		Init ();
	}

	public void Init ()
	{
		// Restores normal game speed, with a physics step of 0.02 seconds for a scale of 1.
		Time.timeScale = 1.0f;
		Time.fixedDeltaTime = 0.02F * Time.timeScale;
		
		store.Init (this);
		mainMenu.Init (this);
		jerseySelect.Init (this);
		starPlayerSelect.Init (this);
		gameOver.Init (this);
		backgroundPlayer.Init (this);
		backgroundCamera.Init (this);
		languageDirector.Init (mainDirector);
		settings.Init (this);
		credits.Init (this);
		splash.Init (this);
		title.Init (this);
		
		Initialize ();

		// Every panel starts hidden so only the screen picked below is visible; the splash object
		// is switched separately in each branch.
		HideEverything ();
	
		if (mainDirector.currentUI == UI.GAMEOVER) {
			splash.gameObject.SetActive(false);
			gameOver.Show (false); 
		} else if(mainDirector.currentUI == UI.SPLASH) {
			splash.gameObject.SetActive(true);
			splash.PlaySplash();
		}else {
			splash.gameObject.SetActive(false);
			mainMenu.Show (true, false, 0.3f);
		}

		// Removing before adding keeps a single subscription when the public Init runs again.
		mainDirector.backButtonDirector.onBackButton -= OnBackButton;
		mainDirector.backButtonDirector.onBackButton += OnBackButton;
	}

	void OnDestroy ()
	{
		// Unsubscribes so the director never calls into a destroyed manager.
		mainDirector.backButtonDirector.onBackButton -= OnBackButton;
	}

	public void HideEverything () 
	{
		mainMenu.Hide (false);
		jerseySelect.Hide (false);
		starPlayerSelect.Hide (false);
		store.Hide (false);
		gameOver.Hide (false);
		settings.Hide (false);
	}

	public void UpdateStarPlayers ()
	{
		mainDirector.starPlayerDirector.UpdateList ();
		mainMenu.UpdateLoadout ();
	}

	public void FadeOut ()
	{
		fadeoutPanel.DOFade (1, 0.2f);
	}

	public void StartFreeGame () 
	{
		Debug.Log (eventsDirector);
		Debug.Log (mainDirector);
		Debug.Log (mainDirector.eventsDirector);
		Debug.Log (backgroundPlayer);

		eventsDirector.SendLevelStartEvent ("FreePlay");

		mainDirector.activeStarPlayer = false;
		backgroundPlayer.Kick ();
	}

	public void StartGameWithStarPlayers ()
	{
		for (int i = 0; i < mainDirector.starPlayerDirector.starPlayerList.Count; i++) {
			eventsDirector.SendCustomEvent(mainDirector.starPlayerDirector.starPlayerList[i].name);
		}
		
		mainDirector.activeStarPlayer = true;
		backgroundPlayer.Kick ();

		// Sends one level-start event per roster size. A count of 0 or more than 3 sends none, and
		// only a full roster of three reports the achievement.
		switch (mainDirector.starPlayerDirector.starPlayerList.Count) {
		case 1:
			eventsDirector.SendLevelStartEvent ("OneStarPlay");
			break;
		
		case 2:
			eventsDirector.SendLevelStartEvent ("TwoStarPlay");
			break;
		
		case 3:
			eventsDirector.SendLevelStartEvent ("ThreeStarPlay");
			mainDirector.achievementsDirector.PlayWithAllStarPlayers ();
			break;
		}
	}

	public void ResetEverything (int i) 
	{
		PlayerPrefs.DeleteAll ();
	}

	/// <summary>
	/// Acts on the screen recorded in the director. States without a case, including NONE, which is
	/// set during the reward kick, ignore the press.
	/// </summary>
	void OnBackButton ()
	{
		switch (mainDirector.currentUI) {
		case UI.MAINMENU:
			mainDirector.ExitGame();
			break;
		case UI.JERSEY:
			jerseySelect.Hide (false);
			jerseySelect.BackButton ();
			break;
		case UI.STARPLAYER:
			starPlayerSelect.Hide (true);
			starPlayerSelect.BackButton();
			break;
		case UI.STARPLAYERDETAILS:
			starPlayerSelect.starPanel.Hide(true);
			break;
		case UI.GAMEOVER:
			gameOver.SwitchToMainMenu();
			break;
		case UI.REWARDMENU:
			gameOver.perodicReward.SwitchToGameOver();
			break;
		case UI.STORE:
			store.Hide(true);
			store.BackButton ();
			break;
		case UI.STARPLAYERUNLOCK:
			gameOver.starPlayerUnlocked.Hide(false);
			break;
		case UI.NEWJERSEYUNLOCK:
			gameOver.jerseyUnlocked.Hide(false);
			break;
		case UI.SETTINGS:
			settings.Hide(false);
			break;
		case UI.CREDITS:
			credits.Hide(false);
			break;
		}
	}
}
