/*
 * Shows and hides the credits panel. It remembers the previous UI state so Hide can restore it,
 * and its two buttons open external pages after a click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UX_Credits : MonocleBehaviour
{
	MainDirector mainDirector;
	AudioDirector audioDirector;
	UI oldUI;

	public void Init (UX_Manager manager) 
	{
		mainDirector = manager.mainDirector;
		audioDirector = manager.mainDirector.audioDirector;

		Initialize ();
	}

	public void Show (bool animate = true) 
	{
		gameObject.SetActive(true);

		if (animate) {
			
		}

		oldUI = mainDirector.currentUI;
		mainDirector.currentUI = UI.CREDITS;
	}

	public void Hide (bool animate = false)
	{
		if (animate) {
			
		}else {
			gameObject.SetActive(false);
		}
		
		// A saved state of NONE leaves currentUI unchanged.
		if (oldUI != UI.NONE) {
			mainDirector.currentUI = oldUI;
		}
	}

	public void JalriTiaGamesButton () 
	{
		audioDirector.ButtonClick ();
		Application.OpenURL ("http://social.example/developer");
	}

	public void SelriNexButton () 
	{
		audioDirector.ButtonClick ();
		Application.OpenURL ("http://social.example/publisher");
	}

	/// <summary>
	/// Only plays the click; it does not hide the panel.
	/// </summary>
	public void BackButton () 
	{
		audioDirector.ButtonClick();
	}
}
