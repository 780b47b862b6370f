/*
 * Switches the game between timed modes, each turning on matching buffs in the player and enemy
 * directors (and the ball controller for PARACHUTE) and spawning an entry effect attached to the
 * camera. Every write to starPlayerMode runs the matching activation at once, and NONE removes the
 * effect and deactivates buffs on all three. Init must run before anything else, since every path
 * goes through gameDirector. SetStarMode starts two timers: a warning visual 1.5 seconds before
 * the end, then the switch-off.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class StarModeDirector : MonocleBehaviour
{
	private StarMode _starMode;

	private GameDirector gameDirector;

	public List<StarModeEntryEffect> effects;

	private GameObject effect;

	/// <summary>
	/// Local offset under the camera: 4 units down and 10 ahead.
	/// </summary>
	private Vector3 effectOffset = new Vector3(0f, -4f, 10f);

	public StarMode starPlayerMode
	{
		get
		{
			return _starMode;
		}
		set
		{
			_starMode = value;
			// Runs even when the value is unchanged, so setting SHIELD twice re-activates it and
			// recreates its effect.
			OnStarMode(_starMode);
		}
	}

	public void Init(GameDirector d)
	{
		gameDirector = d;
		// gameDirector must already be set, because NONE calls DeactiveBuffs on its directors.
		starPlayerMode = StarMode.NONE;
		Initialize();
	}

	private void OnStarMode(StarMode t)
	{
		switch (t)
		{
		case StarMode.SHIELD:
			ActivateSHIELD();
			break;
		case StarMode.BLUR:
			ActivateBLUR();
			break;
		case StarMode.BOUNCE:
			ActivateBOUNCE();
			break;
		case StarMode.FREEZE:
			ActivateFREEZE();
			break;
		case StarMode.PARACHUTE:
			ActivatePARACHUTE();
			break;
		case StarMode.NONE:
			DeactiveBuffs();
			break;
		}
	}

	public void SetStarMode(StarMode t, float duration)
	{
		// Cancels the previous call's timers so they cannot end the new mode early, e.g. duration
		// 5 gives the warning at 3.5s and switch-off at 5s.
		StopAllCoroutines();
		starPlayerMode = t;
		StartCoroutine(ScheduleVisualBeforeSwitchOff(duration - 1.5f));
		StartCoroutine(ScheduleSwitchOffStarMode(duration));
	}

	private IEnumerator<WaitForSeconds> ScheduleVisualBeforeSwitchOff(float dur)
	{
		yield return new WaitForSeconds(dur);
		VisualBeforeSwitchOff();
	}

	private void VisualBeforeSwitchOff()
	{
		gameDirector.playerDirector.ShowDeactivation();
	}

	private IEnumerator<WaitForSeconds> ScheduleSwitchOffStarMode(float duration)
	{
		yield return new WaitForSeconds(duration);
		SwitchOffStarMode();
	}

	public void SwitchOffStarMode()
	{
		// Checked before the reset below, since afterwards the mode is already NONE.
		if (starPlayerMode == StarMode.FREEZE)
		{
			gameDirector.enemyDirector.OnDeactiveFrezze();
		}
		starPlayerMode = StarMode.NONE;
	}

	private void DeactiveBuffs()
	{
		if (effect != null)
		{
			Object.Destroy(effect);
		}
		gameDirector.playerDirector.DeactivateBuffs();
		gameDirector.enemyDirector.DeactivateBuffs();
		gameDirector.ballController.DeactivateBuffs();
	}

	private void PutEffect(StarMode t)
	{
		StarModeEntryEffect starModeEntryEffect = effects.Find((StarModeEntryEffect x) => x.type == t);
		// With no matching entry, nothing is spawned and any current effect stays.
		if (starModeEntryEffect != null)
		{
			if (effect != null)
			{
				Object.Destroy(effect);
			}
			effect = Object.Instantiate(starModeEntryEffect.effect);
			effect.transform.SetParent(gameDirector.cameraDirector.transform);
			effect.transform.localPosition = effectOffset;
			effect.transform.localEulerAngles = Vector3.zero;
		}
	}

	private void ActivateSHIELD()
	{
		PutEffect(StarMode.SHIELD);
		gameDirector.playerDirector.ActivateShields();
		gameDirector.enemyDirector.ActivateShields();
	}

	private void ActivateBLUR()
	{
		PutEffect(StarMode.BLUR);
		gameDirector.playerDirector.ActivateBlur();
		gameDirector.enemyDirector.ActivateBlur();
	}

	private void ActivateBOUNCE()
	{
		PutEffect(StarMode.BOUNCE);
		gameDirector.playerDirector.ActivateBounce();
		gameDirector.enemyDirector.ActivateBounce();
	}

	private void ActivateFREEZE()
	{
		PutEffect(StarMode.FREEZE);
		gameDirector.playerDirector.ActivateFreeze();
		gameDirector.enemyDirector.ActivateFreeze();
	}

	private void ActivatePARACHUTE()
	{
		PutEffect(StarMode.PARACHUTE);
		gameDirector.playerDirector.ActivateParachute();
		gameDirector.enemyDirector.ActivateParachute();
		gameDirector.ballController.ActivateParachute();
	}
}
