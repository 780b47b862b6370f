/*
 * Keeps the countdown to the next gift. The due time is stored in GameStorage as a string, parsed
 * in Init and renewed by updateGift, which UX_PeriodicReward calls after each kick. StartTimer
 * disables and dims the gift button and runs a coroutine that relabels it every frame until the
 * gift is due. At that point the coroutine re-enables the button and sets giftAvailable.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System;
using UnityEngine.UI;

public class UX_PeriodicTimer : MonocleBehaviour {
	
	private DateTime nextGift;
	private string nextGiftInString;
	GameStorage gameStorage;

	public Text buttonText;
	public GameObject giftButtonObj;
	Button giftButton;
	Image giftButtonImage;

	public int[] fixedIntervalList;
	
	bool giftAvailable;

	LanguageDirector languageDirector;

	public void Init (UX_Manager m) {
		gameStorage = m.mainDirector.gameStorage;
		
		nextGiftInString = gameStorage.giftFixedInterval;
		
		languageDirector = m.languageDirector;

		// If parsing fails, nextGift is left at DateTime.MinValue, so the countdown ends at once
		// and the gift is offered.
		DateTime.TryParse(nextGiftInString, out nextGift);
		
		giftButton = giftButtonObj.GetComponent<Button> ();
		giftButtonImage = giftButtonObj.GetComponent<Image> ();

		Initialize ();
	}

	public void updateGift () {	
		int n = gameStorage.giftNumber;
		// Waits follow fixedIntervalList and stay at its last entry: with {5, 30}, the first gift
		// waits 6 minutes and every later gift waits 31.
		int minutes = fixedIntervalList[n] + 1;

		if (n < fixedIntervalList.Length - 1) {
			n += 1;
			gameStorage.giftNumber = n;
		}

		nextGift = DateTime.Now.AddMinutes(minutes);
		nextGiftInString = nextGift.ToString();
		gameStorage.giftFixedInterval = nextGiftInString;
		StartTimer();
	}
	
	public void StartTimer () {
		giftButton.enabled = false;
		giftButtonImage.DOFade (0.5f, 0);
		
		StopAllCoroutines();
		StartCoroutine(UpdateTimer());
	}
	
	IEnumerator UpdateTimer () {
		// Stops once the due time is within one minute of now.
		while (DateTime.Compare(nextGift, DateTime.Now.AddMinutes(1)) > 0) {

			TimeSpan difference = nextGift - DateTime.Now;
			string timerText = string.Empty;

			if (difference.Hours <= 0 && difference.Minutes <= 0) {
				timerText = "00:01";
			}else if (difference.Hours < 10 && difference.Minutes < 10) {
				// For example, 1 hour 5 minutes left shows "01:05".
				timerText = "0" + difference.Hours + ":0" + difference.Minutes;
			}else if (difference.Minutes < 10) {
				timerText = "" + difference.Hours + ":0" + difference.Minutes;
			}else {
				timerText = difference.Hours.ToString("00") + ":" + difference.Minutes;
			}

			buttonText.text = languageDirector.GetString("GAMEOVER_BAND_COLLECTIN") + " " + timerText;
		
			giftButton.enabled = false;
			giftAvailable = false;
		
			yield return null;
		};
		
		giftButton.enabled = true;
		giftButtonImage.DOFade (1, 1);
		buttonText.text = languageDirector.GetString("GAMEOVER_BAND_COLLECTGIFT");

		giftAvailable = true;
		yield return null;
	}

	public bool isGiftAvailable () {
		return giftAvailable;
	}
}
