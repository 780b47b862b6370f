/*
 * Runs a countdown to the next gift. Start parses the next-gift time stored in GameStorage, and a
 * coroutine relabels the button every frame, keeping it disabled until less than a minute remains.
 * At that point it enables the button. updateGift steps through fixedIntervalList (minutes),
 * stores the new target time and restarts the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class TimeDirector : MonoBehaviour {

    DateTime nextGift;
    string nextGiftInString;

    GameStorage gameStorage;

    public Text buttonText;

    public Button giftButton;
	public int[] fixedIntervalList;
	
	void Start () {
		gameStorage = Singleton<MainDirector>.Instance.gameStorage;
	    nextGiftInString = gameStorage.giftFixedInterval;
        // If parsing fails, nextGift stays DateTime.MinValue, so the countdown ends at once and
        // the gift can be collected.
        DateTime.TryParse(nextGiftInString, out nextGift);
        StartTimer();
    }

    public void updateGift()
    {
		// giftNumber advances through the list and stays on the last entry. The extra minute
		// offsets the countdown stopping one minute early: an entry of 30 sets the target 31
		// minutes ahead.
		int index = gameStorage.giftNumber;
		int interval = fixedIntervalList[index] + 1;
		if (index < fixedIntervalList.Length-1)
		{
			index++;
			gameStorage.giftNumber = index;
		}
		
		nextGift = DateTime.Now.AddMinutes(interval );
		nextGiftInString = nextGift.ToString();
		gameStorage.giftFixedInterval = nextGiftInString;

        StartTimer();
    }

    void StartTimer()
    {
        giftButton.enabled = false;

        // Stopping the coroutines first keeps only one timer running.
        StopAllCoroutines();
        StartCoroutine(UpdateTimer());
    }

    IEnumerator UpdateTimer()
    {
        bool isdone = true;
        while (DateTime.Compare(nextGift, DateTime.Now.AddMinutes(1)) > 0)
        {
            TimeSpan difference = nextGift - DateTime.Now;

            string timerText = string.Empty;

            // Days are ignored. Examples: 2 h 5 min shows "02:05", 12 h 5 min shows "12:05", 2 h
            // 45 min shows "02:45", and 0 h 0 min shows "00:01".
            if (difference.Hours <= 0 && difference.Minutes <= 0)
            {
                timerText = "00:01";
            }
            else
            if (difference.Hours < 10 && difference.Minutes < 10)
            {
                timerText = "0" + difference.Hours + ":0" + difference.Minutes;
            }
            else if (difference.Minutes < 10)
            {
                timerText = difference.Hours + ":0" + difference.Minutes;
            }
            else
            {
                timerText = difference.Hours.ToString("00") + ":" + difference.Minutes;
            }

            if (isdone )
            {
                buttonText.text = "TIME LEFT\n" + timerText;
            }

            giftButton.enabled = false;

            yield return null;
        }

        giftButton.enabled = true;

        buttonText.text = "COLLECT GIFT";
        Debug.Log("timer is on ");
        yield return null;
    }

}
