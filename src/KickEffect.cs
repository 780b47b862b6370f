/*
 * Shows a sprite when its player kicks with a movement type listed in effectDetails, then hides it
 * after that entry's activeTime.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

[System.Serializable]
public class EffectDetails
{
	public Sprite sprite;
	public float activeTime;
	public float scaleFactor;
	public float tweenDuration;

	public BallMovementType ballMovementType;
}

public class KickEffect:MonoBehaviour
{
	public List<EffectDetails> effectDetails;

	BallGridMovement ballGridMovement;
	Player playerInfo;

	public SpriteRenderer spriteHolder;

	void Awake()
	{
		spriteHolder.gameObject.SetActive(false);
		ballGridMovement = GameObject.Find("Ball").GetComponent<BallGridMovement>();
		playerInfo = GetComponent<Player>();
	}

	public void PlayEffect(BallMovementType t)
	{
		for (var i = 0; i < effectDetails.Count; i++) 
		{
			// The sprite shows only while the player has the ball, and each matching entry starts
			// its own hide timer.
			if(t == effectDetails[i].ballMovementType && playerInfo.hasBall)
			{
				spriteHolder.gameObject.SetActive(true);
				StartCoroutine(StopEffect(i));
			}
		}				
	}

	IEnumerator StopEffect(int i)
	{
		yield return new WaitForSeconds(effectDetails[i].activeTime);
		spriteHolder.gameObject.SetActive(false);
	}
}
