/*
 * Drives an enemy that is placed off to one side of the nearest player's row and, once the ball
 * reaches that row, slides across the whole width toward the ball side, only once. OnEnemyPlaced
 * is subscribed in SetupData and removed in Cleanup. It positions the slider through
 * ResetPosition. If no player was found at placement, Action keeps retrying the placement until
 * one is found.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public  class EnemySlider : Enemy
{
	[System.Serializable]
	public class EnemySliderData
	{
		public RangeSetFloat movementSpeed;
		public RangeSetFloat hopDelay;
		public RangeSetFloat gaanduSpeed;
		public RangeSetFloat waitTimeBeforeSlide;
		public RangeSetFloat gaanduHopDelay;
	}
	


	private float movementSpeed;
	private float waitTimeBeforeSlide;

	private bool hasSlided;
	/// <summary>
	/// Set by ResetPosition; while false, each Action call retries the placement instead of moving.
	/// </summary>
	public bool hasFoundClosest = false;

	public EnemySliderData data;

	private string sliderHopAnimation = "slider_hop";
	private string sliderSlideLeftAnimation = "slide_slide_left";
	private string sliderSlideRightAnimation = "slide_slide_right";

	protected override void SetupData()
	{
		ganduSpeed = data.gaanduSpeed.GetRandom();

		waitTimeBeforeSlide = data.waitTimeBeforeSlide.GetRandom();

		isSpecial = true;

		OnPlaceEnemy += OnEnemyPlaced;
	}

	private void OnEnemyPlaced(GridPosition p)
	{
		ResetPosition(p);
	}

	private void ResetPosition(GridPosition p)
	{
		GridPosition closest = enemyDirector.playerDirector.GetClosestPlayer(p, enemyDirector.distanceZ);

		if(closest == null)
		{
			hasFoundClosest = false;
			return;
		}

		// The slider starts on the side opposite the player. With totalX 5 the centre is column 2:
		// a player at x 1 puts the slider at x 4, and one at x 3 puts it at x -1. A centred player
		// picks a side at random.
		if(closest.x == grid.properties.totalX/2)
		{
			// Values 51 to 99 pick the right edge, so the left edge (-1) is slightly more likely.
			int x = Random.Range(0, 100) > 50 ? grid.properties.totalX-1 : -1;
			movementController.SetPosition(x, closest.z, false);
		}
		else if(closest.x < grid.properties.totalX/2)
		{
			movementController.SetPosition(grid.properties.totalX-1, closest.z, false);
		}
		else
		{
			movementController.SetPosition(-1, closest.z, false);
		}

		hasFoundClosest = true;
	}

	protected override void Cleanup()
	{
		OnPlaceEnemy -= OnEnemyPlaced;
	}
		

	protected override IEnumerator Action()
	{
		if(hasFreeze || enemyDirector.blazeMode == true)
		{
			yield break;
		}

		// After the single slide, every later Action call does nothing.
		if(hasSlided == true)
		{
			yield break;
		}

		movementController.moveSpeed = data.movementSpeed.GetRandom();

		if(!hasFoundClosest)
		{
			ResetPosition(movementController.gridPosition);

			yield break;
		}

		GridPosition enemyPos = movementController.gridPosition;
		GridPosition ballPos = ball.movementController.gridPosition;

		int diff = enemyPos.z - ballPos.z;

		int steps = grid.properties.totalX;

		// Only a ball in exactly the same row starts the slide. A ball behind or ahead in z leaves
		// the slider waiting.
		if(diff > 0)
		{
			yield break;
		}
		else if(diff == 0)
		{
			yield return new WaitForSeconds(waitTimeBeforeSlide);
		}
		else
		{
			yield break;
		}

		GridDirection d = GridDirection.LEFT;

		if(enemyPos.x < ballPos.x)
		{
			d = GridDirection.RIGHT;
		}

		// Moving totalX cells carries the slider across the full width from either edge.
		movementController.Move(d, steps);
		hasSlided = true;

		if(d == GridDirection.LEFT)
		{
			enemyModelController.PlayAnimation(sliderSlideLeftAnimation);
		}
		else
		{
			enemyModelController.PlayAnimation(sliderSlideRightAnimation);
		}

		yield return movementController.currentTween.WaitForCompletion();
	}

	protected override IEnumerator BaseGaandu()
	{
		gaanduHopDelay = data.gaanduHopDelay.GetRandom();

		enemyModelController.PlayAnimation(sliderHopAnimation);

		return base.BaseGaandu();
	}
}
