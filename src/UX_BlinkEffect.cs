/*
 * Makes a button pulse. A coroutine that restarts itself swaps the image between its starting
 * sprite and the button's pressed sprite every 0.2 seconds. At the same time, an endless tween
 * sequence waits one second, scales up to 0.4 and then back to 0.3 over 0.4 seconds.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class UX_BlinkEffect : MonoBehaviour {

	Sprite pressed, unPressed;

	Button button;
	Image image;

	Sequence sequence;

	/// <summary>
	/// Start runs only once per component; OnEnable runs it again when the button is enabled again.
	/// </summary>
	void Start () 
	{
		button = GetComponent<Button> ();
		image = button.GetComponent<Image> ();
		
		unPressed = image.sprite;
		pressed = button.spriteState.pressedSprite;

		StopAllCoroutines ();
		StartCoroutine(changeState());

		if (sequence != null) {
			sequence.Kill ();
			sequence = null;
		}

		sequence = DOTween.Sequence ();
		sequence.AppendInterval(1f);
		sequence.Append (transform.DOScale (new Vector3(0.4f, 0.4f, 0.4f), 0.2f));
		sequence.Append (transform.DOScale (new Vector3(0.3f, 0.3f, 0.3f), 0.2f));
		sequence.SetLoops(-1);
	
	}

	void OnEnable () 
	{
		if (image != null) {
			image.sprite = unPressed;
			Start ();
		}
	}

	IEnumerator changeState () 
	{
		yield return new WaitForSeconds(0.2f);
		
		image.sprite = unPressed;
		
		yield return new WaitForSeconds(0.2f);
		
		image.sprite = pressed;

		StopAllCoroutines ();
		StartCoroutine(changeState());
	}

	void OnDisable () 
	{
		StopCoroutine (changeState ());
		StopAllCoroutines ();

		if (sequence != null) {
			sequence.Kill ();
			sequence = null;
		}
	}

	public void OnDisableBar () 
	{
		StopCoroutine (changeState ());
		StopAllCoroutines ();

		if (sequence != null) {
			sequence.Kill ();
			sequence = null;
		}

		if (image != null) {
			image.sprite = unPressed;
		}

		// Leaves the button at the resting scale that the sequence returns to.
		transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
	}
}
