/*
 * Drives the HUD's blaze meter: every LateUpdate it reads the game director's blaze value, resizes
 * the bar's height to match and sets the looping blaze sound's volume. Init must run first,
 * because it caches the directors and subscribes to the pause, play and blaze-animation events.
 * When the blaze-animation event fires with true, a coroutine flashes the full bar and then blinks
 * the end icon for as long as blaze mode lasts. EndBlink separately flickers the outline.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UX_BlazeBar : MonocleBehaviour {

	UX_GameHUD hud;

	public AudioClip blazeEffect;
	public GameObject blazeBarUnit;
	public RectTransform mainBar;
	public GameObject outline;
	public Image fullBar;
	public Sprite fullBarYellow;
	public Sprite fullBarOrange;
	public Image yellowOutline;
	public Image endIcon;
	public Sprite endIconYellowSprite;
	public Sprite endIconOrangeSprite;

	List<GameObject> blazeBars;
	int activeNo;

	AudioDirector audioDirector;
	AudioSource blazeAudioSource;
	GameStorage gameStorage;

	/// <summary>
	/// Bar height range in UI units; blazeNo is treated as 0 to 100 and mapped linearly from min to
	/// max.
	/// </summary>
	float max = 316;
	float min = 9;
	bool isDecreasing;
	float blazeVolume;
	float divisor = 1;
	IEnumerator blink;

	public void Init(UX_GameHUD h){
		hud = h;
		blazeBars = new List<GameObject> ();
		blazeAudioSource = GetComponent<AudioSource>();
		Initialize ();
		divisor = Mathf.Min ( h.gameDirector.blazeModeActivationNumber / blazeBars.Count);

		outline.SetActive (false);
		fullBar.gameObject.SetActive (false);
		yellowOutline.gameObject.SetActive (false);
		blazeAudioSource.volume = 0.2f;

		audioDirector = h.gameDirector.mainDirector.audioDirector;
		gameStorage = h.gameDirector.mainDirector.gameStorage;

		h.gameDirector.onPause += OnPause;
		h.gameDirector.onPlay += OnUnPause;

		hud.gameDirector.onBlazeAnimation += BlazeFull;

		if(!h.gameDirector.mainDirector.hasSound){
			blazeAudioSource.mute = true;
		}else{
			blazeAudioSource.mute = false;
		}
	}

	void CreateBlazeBars(){
		for(int i = 0; i < 10; i++){
			GameObject go = GameObject.Instantiate (blazeBarUnit);
			go.transform.SetParent(mainBar);
			go.transform.localScale = Vector3.one;
			go.transform.localEulerAngles = Vector3.zero;
			blazeBars.Add (go);
			go.SetActive (false);
		}
	}

	void LateUpdate(){
		if (initialized == false)
			return;
		UpdateBlaze (hud.gameDirector.blazeNo, hud.gameDirector.increasingBlaze);
	}

	void UpdateAudioVolume(float blazeNo, bool increasing){

		blazeAudioSource.pitch = 1;
		// Volume follows the meter only while it is rising and mod is in (0.2, 0.6], so blazeNo
		// must be above 39 and at most 79; blazeNo 60 gives volume 0.41.
		float mod = blazeNo / 100;
		mod -= 0.19f;

		if(increasing && mod > 0.2f && mod <= 0.6f){
			blazeAudioSource.volume = mod;
		}else{
			// isDecreasing is set when the full animation starts, so the fade back to 0.2 happens
			// once, after the meter drains below 1.
			if(isDecreasing && blazeNo < 1){
				blazeAudioSource.DOFade( 0.2f, 0.2f);
				isDecreasing = false;
			}
		}
	}

	public void OnPause(){
		blazeVolume = blazeAudioSource.volume;
		blazeAudioSource.volume = 0;
	}

	public void OnUnPause(){
		blazeAudioSource.volume = blazeVolume;
	}

	public void FadeOut(){
		// Kills the source's running tweens so an earlier fade cannot overwrite this fade-out.
		blazeAudioSource.DOKill ();
		blazeAudioSource.DOFade(0, 1.5f);
		blazeAudioSource.DOPitch(-1, 1);
	}
		
	void UpdateBlaze(float blazeNo, bool increasing){
		UpdateAudioVolume (blazeNo, increasing);
		// Example: blazeNo 50 gives 9 + 0.5 * 307 = 162.5; the width is left unchanged.
		mainBar.sizeDelta = new Vector2 (mainBar.sizeDelta.x, min + (blazeNo / 100) * (max - min));
	}

	void BlazeFull(bool t){
		if(t){
			StartCoroutine (BlazeFullAnimation ());
		}
	}

	IEnumerator BlazeFullAnimation(){
		
		isDecreasing = true;
		audioDirector.PlayAudio (blazeEffect);
		fullBar.sprite = fullBarYellow;
		fullBar.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		int count = 3;

		// On a lost game the coroutine ends here, before the flashes and the end icon.
		if (hud.gameDirector.gameLost) {
			yield break;
		}

		while(count > 0){
			fullBar.sprite = fullBarOrange;
			yield return new WaitForSeconds (0.1f);
			fullBar.sprite = fullBarYellow;
			yield return new WaitForSeconds (0.1f);
			count--;
		}
		fullBar.gameObject.SetActive (false);
		endIcon.gameObject.SetActive (true);

		// Blinks orange and yellow every 0.1 s until blaze mode ends, then hides the icon and the
		// outline.
		while( hud.gameDirector.blazeMode){
			endIcon.sprite = endIconOrangeSprite;	
			yield return new WaitForSeconds (0.1f);
			endIcon.sprite = endIconYellowSprite;	
			yield return new WaitForSeconds (0.1f);
		}
		endIcon.gameObject.SetActive (false);
		yellowOutline.gameObject.SetActive (false);
	}

	public void EndBlink(){
		// Stops any blink that is still running so two coroutines never toggle the same outline.
		if (blink != null)
			StopCoroutine (blink);
		outline.SetActive (true);
		blink = blinkEnd();
		StartCoroutine (blink);
	}

	IEnumerator blinkEnd(){
		// Starting from visible, four toggles 0.1 s apart give off, on, off, on; the outline is
		// then forced off.
		int count = 4;
		while(count > 0){
			yield return new WaitForSeconds (0.1f);
			outline.SetActive (!outline.activeSelf);
			count--;
		}
		outline.SetActive (false);
	}

}
