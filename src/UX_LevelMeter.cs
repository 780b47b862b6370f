/*
 * Draws experience progress as the X scale of levelMeter, where maxLength is one full level.
 * levelData holds each level's XP threshold, and its last index is the maximum level. SetBar sets
 * the bar at once, while AnimateBar runs AnimateZeBar to fill from an old XP and level up to the
 * current ones, emptying the bar at each level crossed. Both events are one-shot and are cleared
 * after they fire.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public delegate void OnLevelBarComplete();

public class UX_LevelMeter : MonocleBehaviour {

	public float maxLength;
	public Transform levelMeter;
	public UX_TextMesh[] levelText;
	public GameObject particle;
	private UX_Manager manager;
	private LevelDirector levelDirector;
	private float[] levelData;
	private Vector3 oldScale;
	private Tween scaleTween;
	private Tween textTween;

	public event OnLevelBarComplete onLevelBarComplete;
	public event OnLevelBarComplete onLevelBarFilling;

	public void Init (UX_Manager m) {
		if (particle != null){
			particle.SetActive(false);
		}
		manager = m;
		levelDirector = m.mainDirector.levelDirector;
		levelData = levelDirector.levelData;
		oldScale = levelMeter.localScale;
		Initialize();
	}

	/// <summary>
	/// Example with levelData 0, 100, 250, level 1 and 175 XP: (175-100)/(250-100) = 0.5, so the
	/// bar is half of maxLength. The text shows level 2 because levels are displayed one-based.
	/// </summary>
	public void SetBar () {
		int currentLevel = levelDirector.currentLevel;
		float length = maxLength;
		if (currentLevel != levelData.Length-1){
			float levelDiff = levelData[currentLevel + 1] - levelData[currentLevel];
			float currentXpDiff = levelDirector.currentXP - levelData[currentLevel];
			length = currentXpDiff / levelDiff * maxLength;
			SetText("MAINMENU_LEVEL,"+(currentLevel+1));
		}else {
			SetText ("MAINMENU_MAXLEVEL");
		}
		// Only X changes; Y and Z keep the values captured in Init.
		levelMeter.localScale = new Vector3(length, oldScale.y, oldScale.z);
	}

	public void AnimateBar (float oldXP, int oldLevel) {
		
		int currentLevel = levelDirector.currentLevel;
		float length = maxLength;
		if (currentLevel != levelData.Length - 1)
		{
			// If XP is unchanged, nothing animates and onLevelBarComplete does not fire.
			if (oldXP != levelDirector.currentXP)
			{
				StartCoroutine(AnimateZeBar(oldXP, oldLevel));
			}
		} 
		else 
		{
			SetText("MAINMENU_MAXLEVEL");
			if (oldXP != levelDirector.currentXP && onLevelBarComplete != null)
			{
				onLevelBarComplete();
				onLevelBarComplete = null;
			}
		}
	}

	/// <summary>
	/// Example with levelData 0, 100, 250, going from 80 XP at level 0 to 130. The first pass fills
	/// to 100, the bar snaps to 0 and level becomes 1. The second pass fills to (130-100)/150 = 0.2
	/// of maxLength, and the loop ends.
	/// </summary>
	IEnumerator AnimateZeBar(float oldXp, int oldLevel){

		if (onLevelBarFilling != null){
			onLevelBarFilling();
			onLevelBarFilling = null;
		}

		yield return new WaitForSeconds(0.5f);
		if (particle != null){
			particle.SetActive(true);
		}
		int level = oldLevel;
		float xp = oldXp;
		float targetXp = levelDirector.currentXP;
		while ((targetXp - xp) > 0){
			bool reset = true;
			float diff = levelData[level+1] - levelData[level];

			float endXp = levelData[level+1];
	
			if (targetXp < levelData[level+1])
			{
				endXp = targetXp;
				reset = false;
			}

			// The fraction is measured from the start of the level, not from oldXp; the tween runs
			// from whatever X the bar has now.
			float per = (endXp - levelData[level]) / (diff);
			float length = per * maxLength;
			float distance = Mathf.Abs(length - levelMeter.transform.localScale.x);
			float speed = 10f;
			// Time is the scale distance at 10 units per second, so moving from X 1 to X 4 takes
			// 0.3 s.
			float time = distance/speed;
			scaleTween = levelMeter.DOScaleX(length, time);
			yield return scaleTween.WaitForCompletion();
			xp = endXp;
			if (reset)
			{
				scaleTween = levelMeter.DOScaleX(0, 0.05f);
				level ++;
				yield return scaleTween.WaitForCompletion();
			}
			// Reaching the last level ends the loop even if XP is left over.
			if (level == levelData.Length-1){
				SetText ("MAINMENU_MAXLEVEL");
				break;
			} 

			SetText("MAINMENU_LEVEL,"+(level+1));


		}

		if (particle != null){
			particle.SetActive(false);
		}

		if (onLevelBarComplete != null){
			onLevelBarComplete();
			onLevelBarComplete = null;
		}
	}

	private void SetText(string s){
		for (int i = 0; i < levelText.Length; i++){
			levelText[i].dynamicText = s;
		}
	}
}
