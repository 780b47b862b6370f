/*
 * Schedules a local reminder for the free gift while the app is in the background and cancels it
 * when the app returns. After Init, OnApplicationPause drives everything. It skips players still
 * on their first ask and acts only when reminders are on.
 */
using System;
using UnityEngine;

public class Notify : MonocleBehaviour {
	private GameStorage gameStorage;
	private TimeSpan duration;

	private bool isGameActive = true;

	public void Init(GameStorage gs)
	{
		gameStorage = gs;
		Initialize ();
	}

	public bool HasPermission()
	{
		return true;
	}

	public void GetPermission()
	{
		
	}

	public void ScheduleNotification(int id, float delay, string title, string message)
	{
		if (!initialized) { return; }

		// The delay is truncated to whole seconds.
		LocalNotification.SendNotification (id, (long)delay, title, message, new Color32 (255, 68, 68, 255), true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.Inexact);
	}

	public void CancelNotification(int id)
	{
		LocalNotification.CancelNotification (id);
	}

	void OnApplicationPause(bool notActive)
	{
		if (!initialized) { return; }

		if (gameStorage.firstTimeAsk) { return; }

		if (gameStorage.hasReminders && isGameActive)
		{
			DateTime endTime;
			DateTime.TryParse (gameStorage.giftFixedInterval, out endTime);
			// Computed once per active period as the stored gift time minus one minute after now,
			// so a gift due in 30 minutes gives about 29. If the time cannot be parsed, endTime
			// stays DateTime.MinValue, the duration is negative and nothing is scheduled.
			duration = endTime - DateTime.Now.AddMinutes (1);
			isGameActive = false;
		}

		if (gameStorage.hasReminders && notActive)
		{
			if (duration.TotalSeconds > 0)
			{
				string localizedText = SmartLocalization.LanguageManager.Instance.GetTextValue("NOTIFICATION_TEXT");
				ScheduleNotification(1, (float)Math.Abs(duration.TotalSeconds), "One More Pass", localizedText);
			}
		}

		else if (gameStorage.hasReminders)
		{
			isGameActive = true;
			CancelNotification (1);
		}

	}

}
