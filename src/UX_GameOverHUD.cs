/*
 * Shows the continue-or-quit panel after a loss. Show saves the current UI state, switches it to
 * GAMECONTINUE and starts a five-second countdown that ends the run if nothing is chosen. Spending
 * 25 coins or finishing a video ad resets the game to the last player and hides the panel, which
 * restores the saved UI state. Closing the panel or running out of time sets GAMEOVER and loads
 * the Menu scene. Ad callbacks are subscribed only when a video is requested, and they are removed
 * on every hide or close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class UX_GameOverHUD : MonocleBehaviour {

	GameDirector gameDirector;
	MainDirector mainDirector;
	AdsDirector adsDirector;
	StoreDirector storeDirector;
	AudioDirector audioDirector;

	public GameObject overlay;
	public GameObject textTimer;
	public Text timerText;
	public Button videoButton;
	public Button coinButton;
	public Image videoImage;
	public CanvasGroup coinImage;
	public AudioClip lostEffect;
	int maxTimeLimit = 5;
	UI oldUI;
	int counter;

	public void Init(GameDirector gd){
		gameDirector = gd;
		mainDirector = gameDirector.mainDirector;
		adsDirector = gd.mainDirector.adsDirector;
		storeDirector = gd.mainDirector.storeDirector;
		audioDirector = mainDirector.audioDirector;
		counter = maxTimeLimit;
		Initialize ();
		Hide (false);
	}

	void ActiveButton(){
		// The 25-coin threshold matches the cost taken in CoinButton; a DOFade with zero duration
		// sets the image's alpha at once.
		if (storeDirector.GetCoins () >= 25) {

			coinButton.enabled = true;
			coinImage.alpha = 1;
		} else {
			coinButton.enabled = false;
			coinImage.alpha = 0.5f;
		}
		if (adsDirector.isAdReady) {
			videoButton.enabled = true;
			videoImage.DOFade (1, 0);
		} else {
			videoButton.enabled = false;
			videoImage.DOFade (0.5f, 0);
		}
	}

	void OnAdStarted(){
		gameDirector.PauseGame ();
	}

	void OnAdEnded(){
		// Hide also unsubscribes the ad callbacks before the game resumes from the last player,
		// and a new ad is requested for the next use.
		gameDirector.UnPauseGame ();
		Hide (animate : false);
		gameDirector.ResetGameToLastPlayer ();
		adsDirector.RequestAd ();
	}

	void OnAdFailed(){
		gameDirector.UnPauseGame ();
		adsDirector.RequestAd ();
		// A failed ad ends the run as if Close had been pressed.
		CloseButton ();
	}

	public void Show(bool animate = false){

		StopCoroutine (Timer ());
		// Stops any earlier countdown so that showing the panel again restarts it from the full
		// limit.
		StopAllCoroutines ();

		overlay.SetActive (true);
		audioDirector.PlayAudio (lostEffect);
		gameObject.SetActive (true);
		ActiveButton ();
		counter = maxTimeLimit;
		oldUI = mainDirector.currentUI;
		mainDirector.currentUI = UI.GAMECONTINUE;
		StartCoroutine (Timer ());
	}

	public void Hide(bool animate = false){
		UnSub ();
		if (animate == true) {
		} else {
			StopAllCoroutines ();
			gameObject.SetActive (false);
		}
		// Restores the UI state saved by Show.
		if (oldUI != UI.NONE) {
			mainDirector.currentUI = oldUI;
		}

	}

	IEnumerator Timer(){
		counter = maxTimeLimit;
		// Counts 5, 4, 3, 2, 1 with a pop-in scale, one second each, so about five seconds pass
		// before CloseButton ends the run.
		yield return new WaitForFixedUpdate ();
		while(counter > 0){
			textTimer.transform.DOScale (new Vector3 (0, 0, 0), 0);
			textTimer.transform.DOScale (new Vector3 (1, 1, 1), 0.3f);
			timerText.text = counter.ToString ();
			counter --;
			yield return new WaitForSeconds (1);
		}
		CloseButton ();
		yield return null;
	}

	public void CoinButton(){
		storeDirector.RemoveCoin (25);
		gameDirector.ResetGameToLastPlayer ();
		audioDirector.ButtonClick ();
		Hide (animate : false);
	}

	public void VideoButton(){
		// Clears earlier handlers first so repeated presses do not subscribe twice; if no ad is
		// ready, the handlers are left in place and nothing else happens.
		UnSub ();
		adsDirector.adStartedCallback += OnAdStarted;
		adsDirector.adEndedCallback += OnAdEnded;
		adsDirector.adFailedCallback += OnAdFailed;
		audioDirector.ButtonClick ();
		if (adsDirector.isAdReady) {
			OnAdStarted ();
			adsDirector.ShowVideoAd ();
		}
	}

	void UnSub(){
		adsDirector.adStartedCallback -= OnAdStarted;
		adsDirector.adEndedCallback -= OnAdEnded;
		adsDirector.adFailedCallback -= OnAdFailed;
	}

	public void CloseButton(){
		StopAllCoroutines ();
		Debug.Log ("  Max time limit   IN SIDEEE CLOSSSEEE BUTTTTTOONNNN");
		overlay.SetActive (false);
		audioDirector.ButtonClick ();
		UnSub ();
		mainDirector.currentUI = UI.GAMEOVER;
		SceneManager.LoadScene("Menu");
	}
}
