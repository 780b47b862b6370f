/*
 * Runs the gift kick. Show resets the ball, net and coin labels, rolls the prize and swings the
 * camera to the goal, after which kicking is enabled. Update turns a press and release into a
 * swipe direction. OnSwipe then flies the ball to one of three goal points, moves the camera in
 * and restarts the gift timer. GoBack animates the coin label and returns to the game-over screen.
 * The hasCoin flag, shared by Update and GoBack, pays the prize once, whether the player taps to
 * skip or the animation finishes.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class UX_PeriodicReward : MonocleBehaviour {

	UX_Manager manager;
	MainDirector mainDirector;
	AudioDirector audioDirector;
	EventsDirector eventsDirector;
	GameStorage gameStorage;
	UI oldUI;

	public AudioClip goalEffect;
	
	public GameObject coinTextObject;
	Text coinText;

	public RectTransform closeRect;
	public RectTransform coinsRect;
	RectTransform buttonRect;
	public GameObject button;
	public GameObject closeButton;
	public Vector3 rewardCameraPosition;
	public Vector3 rewardCameraRotation;
	Vector3 startPosition;
	public GameObject ball;
	public GameObject net;
	public GameObject particle;
	public Vector3 normalPosition;
	public Vector3[] goalPosition;
	Vector3 targetPosition;

	bool canKick, processDone;

	public RectTransform coins;
	public GameObject coinPlus;
	RectTransform coinPlusRect;
	Text coinPlusText;

	RectTransform hudRect;
	int giveCoins;

	bool hasCoin = true;
	/// <summary>
	/// OnCoin picks one of these prizes with Random.Range(0, 8); the upper bound is exclusive, so
	/// every index from 0 to 7 can be chosen.
	/// </summary>
	int[] coinList = new int[8]{ 40, 45, 50, 60 ,70, 80, 90, 100};
	
	public void Init (UX_Manager m) 
	{
		manager = m;
		
		mainDirector = m.mainDirector;
		audioDirector = mainDirector.audioDirector;
		eventsDirector = mainDirector.eventsDirector;
		gameStorage = mainDirector.gameStorage;

		Initialize ();

		hudRect = GetComponent<RectTransform> ();
		coinPlusText = coinPlus.GetComponent<Text>();
		coinPlusRect = coinPlus.GetComponent<RectTransform>();
	}

	void OnCoin ()
	{
		giveCoins = 10;

		int n = UnityEngine.Random.Range(0, 8);
		giveCoins = coinList[n];

		// The first gift ever collected is fixed at 50 coins, overriding the roll.
		if (gameStorage.hasNotGiverFirstGift == true) 
		{
			gameStorage.hasNotGiverFirstGift = false;
			giveCoins = 50;
		}

		coinText.text = giveCoins.ToString ();
		coinPlusText.text = "+" + giveCoins.ToString();

		coinPlus.SetActive (false);
		coinPlusRect.transform.localPosition = new Vector3 (-130, 180, 0);
		coinPlusText.DOFade (1, 0);
	}

	public void Show (bool animate = true) 
	{
		hasCoin = true;
		
		canKick = false;
		processDone = false;

		button.SetActive (false);
		closeButton.SetActive (false);
		coinTextObject.SetActive (false);

		// Looked up here, before OnCoin, which writes into coinText.
		coinText = coinTextObject.GetComponent<Text> ();
		buttonRect = button.GetComponent<RectTransform> ();

		ball.transform.localPosition = normalPosition;
		net.SetActive (true);
		particle.SetActive (false);
		ball.SetActive (true);


		gameObject.SetActive (true);

		OnCoin ();

		if (animate == true) {
			ResetButtons();
		}

		// The camera move takes 1 second. The entry animation, and with it kicking, starts only
		// when the move completes and animate is true; otherwise canKick stays false.
		manager.backgroundCamera.LookAtPos (
			rewardCameraPosition, 
			rewardCameraRotation, 
			1, 
			delegate() {
				if (animate == true) { EntryAnimation (); }
			}
		);

		// With oldUI at NONE, Hide leaves currentUI alone. It stays NONE, so the back button is
		// ignored until EntryAnimation sets REWARDMENU.
		oldUI = UI.NONE;
		mainDirector.currentUI = UI.NONE;
	}

	void ResetButtons ()
	{
		coinsRect.pivot = new Vector2 (1, 1);
	}

	void EntryAnimation ()
	{
		canKick = true;
		button.SetActive (true);
		closeButton.SetActive (true);

		Sequence seq = DOTween.Sequence ();
		seq.Append (coinsRect.DOPivotX (0, 0.4f).SetEase (Ease.OutQuint));

		mainDirector.currentUI = UI.REWARDMENU;
	}

	public void Hide (bool animate = false)
	{
		manager.backgroundCamera.DOKill ();
		
		if (animate) {
			
		} else {
			gameObject.SetActive(false);
		}

		if (oldUI != UI.NONE) {
			mainDirector.currentUI = oldUI;
		}
	}

	public void SwitchToGameOver ()
	{
		audioDirector.ButtonClick ();
		
		Hide (false);
		manager.mainDirector.currentUI = UI.NONE;
		manager.gameOver.Show (true);
	}

	void Update ()
	{
		if (canKick == true) {
			if (Input.GetMouseButtonDown(0)) {
				startPosition = Input.mousePosition;
			}else if (Input.GetMouseButtonUp(0)) {
				// Only horizontal travel counts, against a threshold of 10 percent of the screen
				// width. On a 1080-pixel screen, releasing 200 pixels right of the press gives
				// "Left", 50 pixels gives "Line", and 200 pixels to the left gives "Right".
				if (startPosition.x < Input.mousePosition.x) {
					if (Mathf.Abs(startPosition.x - Input.mousePosition.x) > Screen.width * 0.1f) {
						OnSwipe("Left");
					}else {
						OnSwipe("Line");
					}
				}else if (startPosition.x > Input.mousePosition.x) { 
					if (Mathf.Abs(startPosition.x - Input.mousePosition.x) > Screen.width * 0.1f) {
						OnSwipe("Right");
					}else {
						OnSwipe("Line");
					}
				}else {
					OnSwipe("Line");
				}
			}
		}else if (processDone == true) { 
			// A tap during GoBack's wait ends the sequence: coroutines stop, the prize is paid if
			// GoBack has not paid it yet, and the screen switches at once.
			if (Input.GetMouseButtonUp(0)) {
				processDone = false;

				StopAllCoroutines();

				if (hasCoin == true) {
					hasCoin = false;
					mainDirector.storeDirector.GiveCoins (giveCoins);
				}

				SwitchToGameOver();
			}
		}
	}

	public void OnSwipe (string direction) 
	{
		canKick = false;

		if (direction == "Right") {
			// goalPosition needs at least three entries: index 0 for "Left", 1 for "Line" or any
			// other string, and 2 for "Right".
			targetPosition = goalPosition[2];
		}else if (direction == "Left") {
			targetPosition = goalPosition[0];
		}else {
			targetPosition = goalPosition[1];
		}

		audioDirector.ButtonClick ();

		mainDirector.currentUI = UI.NONE;
		closeButton.SetActive (false);
		button.SetActive (false);

		Sequence seq = DG.Tweening.DOTween.Sequence ();

		seq.Append (ball.transform.DOLocalMove (targetPosition, 0.3f, false).SetEase(Ease.InSine).OnComplete(delegate() {
			net.SetActive(false);		
			ball.SetActive (false);

			particle.transform.localPosition = targetPosition;
			particle.SetActive (true);
			coinTextObject.SetActive (true);

			audioDirector.PlayAudio(goalEffect);

			eventsDirector.SendCustomEvent("Reward " + giveCoins.ToString());

			seq.Kill();
		}));

		// The camera stops 10 units short of the target on z. After this 1.6-second move, well
		// after the 0.3-second ball flight, the gift timer restarts and GoBack begins.
		manager.backgroundCamera.LookAtPos (new Vector3 (targetPosition.x, targetPosition.y, targetPosition.z - 10), rewardCameraRotation, 1.6f, delegate () {

			gameStorage.firstTimeAsk = false;

			manager.gameOver.perodicTimer.updateGift ();
			mainDirector.currentUI = UI.NONE;

			StopAllCoroutines ();
			StartCoroutine(GoBack());
		});
	}

	IEnumerator GoBack ()
	{
		processDone = true;

		yield return new WaitForSeconds (0.5f);
		
		coinPlus.SetActive (true);
		coinPlusText.DOFade(0,1);
		// Uses integer division on the screen size: on 1080 by 1920, the label moves to (-520,
		// 940, 0) over 0.5 seconds while it fades out.
		coinPlusRect.transform.DOLocalMove (new Vector3 ((-Screen.width + 40) / 2, (Screen.height - 40) / 2 , 0), 0.5f).OnComplete(delegate () {
			coinPlus.SetActive (false);

			Sequence seq = DOTween.Sequence ();
			
			if (hasCoin == true) {
				hasCoin = false;
				mainDirector.storeDirector.GiveCoins (giveCoins);
			}
						  
			seq.Append (coins.transform.DOScale (new Vector3(1.2f, 1.2f, 1.2f), 0.2f));
			seq.Append (coins.transform.DOScale (new Vector3(1f, 1f, 1f), 0.2f));
			seq.OnComplete(delegate() { seq.Kill (); });
		});

		// Counting the first wait, the screen switches about 1.7 seconds after GoBack starts,
		// unless a tap ends it sooner.
		yield return new WaitForSeconds (1.2f);
		
		processDone = false;

		SwitchToGameOver();
	}
}
