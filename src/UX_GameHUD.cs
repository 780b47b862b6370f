/*
 * Runs the in-game HUD. Init takes the game director, sets up the tutorial, blaze bar and
 * game-over panel, and subscribes handlers for score, goal, blaze, pause, coin and blaze-animation
 * events; OnDestroy removes those same seven subscriptions. SetCamera must be called before any
 * blaze or coin event, because both handlers project the ball's position through the HUD camera.
 * The blaze-text, blaze-filter and coin animations are DOTween sequences kept in fields and killed
 * before a restart, so a repeated event replaces its animation instead of stacking it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class UX_GameHUD : MonocleBehaviour {

	[HideInInspector]
	public GameDirector gameDirector;
	GameStorage gameStorage;

	public GameObject pauseScreen;
	public GameObject pauseButton;
	public Image fadeInImage;
	public Image coinImage;
	public Image blazeModeFilter;

	public TutorialUIControl tutorialControl;
	public Text scoreText;
	public Text coinsText;
	public Text goalText;
	public Text blazeText;
	public UX_BlazeBar blazeBar;
	public UX_GameOverHUD gameOver;
	public Text pauseText;

	Canvas hudCanvas;
	RectTransform hudRect;

	Sequence blazeTextSequence;
	Sequence blazeModeFilterSequence;
	Sequence coinImageSequence;
	Camera hudCam;

	Transform ballTransform;

	public void Init(GameDirector g){
		hudCanvas = GetComponent<Canvas> ();
		hudRect = GetComponent<RectTransform> ();
		// Set before the child Init calls, because the blaze bar reads the director through this
		// HUD.
		gameDirector = g;

		gameStorage = g.mainDirector.gameStorage;

		ballTransform = gameDirector.ballTransform();
		gameDirector.languageDirector.uiTextList.Add (pauseText);
		// Registers the pause label with the language director, together with its current text.
		gameDirector.languageDirector.textList.Add (pauseText, pauseText.text);

		tutorialControl.Init ();
		blazeBar.Init (this);
		gameOver.Init (gameDirector);

		Initialize ();
		gameDirector.onScoreChange += OnScoreChange;
		gameDirector.onGoal += OnGoal;
		gameDirector.onBlaze += OnBlaze;
		gameDirector.onPause += OnPause;
		gameDirector.onPlay += OnUnPause;
		gameDirector.onBlazeAnimation += OnBlazeAnimation;
		gameDirector.mainDirector.storeDirector.onGiveCoins += OnGiveCoins;

		goalText.gameObject.SetActive (false);
		blazeText.gameObject.SetActive (false);
		blazeModeFilter.gameObject.SetActive (false);
		coinImage.gameObject.SetActive (false);

		coinsText.text = gameDirector.mainDirector.storeDirector.GetCoins ().ToString ();
	}

	void OnPause(){
		pauseScreen.SetActive (true);
		pauseButton.SetActive (false);
	}

	void OnUnPause(){
		pauseScreen.SetActive (false);
		pauseButton.SetActive (true);
	}

	public void SetCamera(Camera h){
		hudCanvas.worldCamera = h;
		hudCam = h;
		// Uses integer division: a 1920-pixel-high screen gives 1920/32/2 = 30, and a 1000-pixel
		// screen gives 31/2 = 15.
		hudCam.orthographicSize = Screen.height/32/2;
	}

	void OnScoreChange(int score){
		scoreText.text = score.ToString ();

		// Pops the score to 1.1x and back, taking 0.15 s each way.
		Sequence seq = DOTween.Sequence ();
		seq.Append ( scoreText.transform.DOScale(new Vector3(1.1f,1.1f,1.1f), 0.15f));
		seq.Append ( scoreText.transform.DOScale(new Vector3(1,1,1), 0.15f));
	}

	void OnGoal(){
		goalText.gameObject.SetActive (true);
		// Tweens created while this flag is true ignore Time.timeScale; the flag is reset after
		// the sequence is built so that later tweens are not affected.
		DOTween.defaultTimeScaleIndependent = true;
		goalText.transform.localScale = new Vector3 (0, 0, 0);
		goalText.DOFade (1, 0);
		Sequence seq = DOTween.Sequence ();
		seq.Append (goalText.transform.DOScale (new Vector3 (1.0f, 1.0f, 1.0f), 0.4f).SetEase (Ease.OutBounce));
		seq.AppendInterval (0.2f);
		// OnComplete is attached to the whole sequence, so the text hides only after the
		// bounce-in, the 0.2 s hold and the zoom to 15x; the 0.2 s fade is joined to the start of
		// the zoom.
		seq.Append (goalText.transform.DOScale (new Vector3 (15, 15, 15), 0.4f)).OnComplete(delegate {
			goalText.gameObject.SetActive (false);
		});
		seq.Join (goalText.DOFade (0, 0.2f));
		DOTween.defaultTimeScaleIndependent = false;
	}

	void OnBlaze(){

		// Ignored while blaze mode is already on.
		if(gameDirector.blazeMode == true){
			return;
		}
		blazeText.gameObject.SetActive (true);
		DOTween.defaultTimeScaleIndependent = true;
		if (blazeTextSequence != null) {
			blazeTextSequence.Kill ();
		}
		Vector3 ballViewportPos = hudCam.WorldToViewportPoint(ballTransform.position);
		// The viewport position (0 to 1) is recentred to -0.5 to 0.5, scaled to the HUD rect and
		// raised by 10% of its height; a ball at the viewport centre on a 1080x1920 rect puts the
		// text at (0, 192).
		blazeText.transform.localPosition = new Vector3(( ballViewportPos.x - 0.5f)* hudRect.rect.width,(ballViewportPos.y- 0.5f)*hudRect.rect.height + hudRect.rect.height * 0.1f, 0);
		blazeText.color = new Color( blazeText.color.r, blazeText.color.g, blazeText.color.b, 1);

		blazeTextSequence = DOTween.Sequence ();
		// The text flies in 0.2 s to (0.325 of the width, 0.455 of the height), near the top
		// right, then fades; on completion the blaze bar's outline blinks and the text is reset
		// for the next use.
		blazeTextSequence.Join (blazeText.transform.DOLocalMove(new Vector3(hudRect.rect.width * 0.65f/2f, hudRect.rect.height * 0.91f/2f, 0), 0.2f,false));
		blazeTextSequence.Append (blazeText.DOFade (0, 0.2f)).OnComplete(delegate {
			blazeBar.EndBlink();
			blazeText.gameObject.SetActive (false);
			blazeText.transform.localPosition = new Vector3(0, 0, 0);
		});
		DOTween.defaultTimeScaleIndependent = false;
	}

	void OnGiveCoins(int n){
		if(coinImageSequence != null){
			coinImageSequence.Kill ();
		}
		coinImage.gameObject.SetActive (true);
		coinImage.color = new Color (1, 1, 1, 1);
		DOTween.defaultTimeScaleIndependent = true;
		Vector3 ballViewportPos = hudCam.WorldToViewportPoint(ballTransform.position);
		// Uses the same ball-to-HUD projection as OnBlaze.
		coinImage.transform.localPosition = new Vector3((ballViewportPos.x - 0.5f)* hudRect.rect.width,(ballViewportPos.y- 0.5f)*hudRect.rect.height + hudRect.rect.height * 0.1f, 0);
		coinImageSequence = DOTween.Sequence ();
		// The coin flies toward the upper left while fading, then the coin counter pulses to 1.2x;
		// the count shown is read from the store at the pulse's peak, not taken from n.
		coinImageSequence.Append ( coinImage.transform.DOLocalMove(new Vector3(-hudRect.rect.width * 0.25f, hudRect.rect.height * 0.7f/2, 0), 0.2f,false));
		coinImageSequence.Join ( coinImage.DOFade(0, 0.2f));
		coinImageSequence.Append (coinsText.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.15f));
		coinImageSequence.AppendCallback (delegate {
			coinsText.text = gameDirector.mainDirector.storeDirector.GetCoins().ToString();
		});
		coinImageSequence.Append (coinsText.transform.DOScale (Vector3.one, 0.15f));
		coinImageSequence.OnComplete (delegate {
			coinImage.gameObject.SetActive (false);
		});
		DOTween.defaultTimeScaleIndependent = false;
	}

	void OnBlazeAnimation(bool t){
		if (t) {
			// true fades the overlay to 0.6 and keeps it; false pulses it to 0.6 and back three
			// times, 0.4 s per loop, then hides it.
			blazeModeFilter.DOFade (0.6f, 0.2f);
			blazeModeFilter.gameObject.SetActive (true);
		} else {
			if (blazeModeFilterSequence != null) {
				blazeModeFilterSequence.Kill ();
			}
			blazeModeFilterSequence = DOTween.Sequence ().SetLoops (3);
			blazeModeFilterSequence.Append (blazeModeFilter.DOFade (0.6f, 0.2f));
			blazeModeFilterSequence.Append (blazeModeFilter.DOFade (0.0f, 0.2f));
			blazeModeFilterSequence.OnComplete (delegate {
				blazeModeFilter.gameObject.SetActive (false);
			});	
		}
	}

	void OnDestroy(){
		gameDirector.onScoreChange -= OnScoreChange;
		gameDirector.onGoal -= OnGoal;
		gameDirector.onBlaze -= OnBlaze;
		gameDirector.onPause -= OnPause;
		gameDirector.onPlay -= OnUnPause;
		gameDirector.mainDirector.storeDirector.onGiveCoins -= OnGiveCoins;
		gameDirector.onBlazeAnimation -= OnBlazeAnimation;
	}

	public void MainMenuButton(){
		gameDirector.mainDirector.audioDirector.ButtonClick ();
		gameDirector.mainDirector.currentUI = UI.MAINMENU;
		SceneManager.LoadScene("Menu");
	}

	bool isPaused;
	bool isGameActive = true;
	public void PauseButton(){

		// Only flips isPaused; the pause itself is toggled by gameDirector.GamePause.
		if(isPaused == false){
			isPaused = true;
		}else{
			isPaused = false;
		}
		gameDirector.GamePause ();
		gameDirector.mainDirector.audioDirector.ButtonClick ();
	}


	void OnApplicationPause( bool notActive){
		// Pauses once when the app goes to the background during play; isGameActive then makes the
		// next call, on return, only re-arm the check instead of toggling pause again.
		if (gameDirector.mainDirector.currentUI == UI.GAME && notActive == true && isGameActive == true) {
			PauseButton ();
			isGameActive = false;
		}else if(isGameActive == false){
			isGameActive = true;
		}
	}
}
