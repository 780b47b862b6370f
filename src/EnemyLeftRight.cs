/*
 * Drives an enemy that wanders left and right one column per turn inside a random band of columns,
 * pausing longer every few hops. SetupData fixes the band and the first pause cycle length. Each
 * Action call draws fresh speed and delays, picks a random direction that is turned back at the
 * band edges, and records the hop in history. Unlike the goalkeepers, it moves regardless of how
 * far away the ball is.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public  class EnemyLeftRight : Enemy
{
	[System.Serializable]
	public class LeftRightEnemyData
	{
		public RangeSetFloat movementSpeed;
		public RangeSetFloat hopDelay;
		public RangeSetFloat stepDelay;
		public RangeSetInt gridSpan;
		public RangeSetInt  stepRange;
		public RangeSetFloat ganduSpeed;
		public RangeSetFloat gaanduHopDelay;
	}
	

	private float movementSpeed;

	private float stepDelay;
	private int gridSpan;
	private int stepRange;
	private int minGridX;
	private int maxGridX;

	private bool needsToWait;
		
	public LeftRightEnemyData data;

	protected override void SetupData()
	{
		gridSpan = data.gridSpan.GetRandom();

		if(gridSpan >= grid.properties.totalX)
		{
			gridSpan = grid.properties.totalX-1;
		}

		// Random.Range excludes its upper bound here. With totalX 5 and gridSpan clamped to 4,
		// minGridX is 0 and maxGridX is 4.
		minGridX = Random.Range(0, grid.properties.totalX - gridSpan);
		maxGridX = minGridX + gridSpan;

		ganduSpeed = data.ganduSpeed.GetRandom();
		stepRange = data.stepRange.GetRandom();
	}

	protected override IEnumerator Action()
	{
		if(hasFreeze || enemyDirector.blazeMode == true)
		{
			yield break;
		}

		movementSpeed = data.movementSpeed.GetRandom();
		hopDelay = data.hopDelay.GetRandom();
		stepDelay = data.stepDelay.GetRandom();


		movementController.moveSpeed = movementSpeed;

		int steps = 1; 

		// Pauses happen whenever the history count is a multiple of stepRange, including 0.
		// Because stepRange is re-drawn at each pause, the spacing between pauses changes.
		if(stepRange > 1 && history.Count % stepRange == 0)
		{
			needsToWait = true;
		}
		else
		{
			needsToWait = false;
		}

		
		GridDirection d = GridDirection.LEFT;

		int r = Random.Range(0, 100);

		if(r < 50)
		{
			d = GridDirection.RIGHT;
		}
		

		GridPosition p = grid.GetNextGridPosition(movementController.gridPosition, d, steps);

		if(p.x >= maxGridX)
		{
			d = GridDirection.LEFT;
		}
		if(p.x <= minGridX)
		{
			d = GridDirection.RIGHT;
		}

		float addTime = hopDelay;


		if(needsToWait)
		{
			addTime += stepDelay;

			stepRange = data.stepRange.GetRandom();
		}
		
		enemyModelController.PlayAnimation("random_hop");
		movementController.Move(d, steps);
		nextMoveTime = addTime;

		history.Add(new MovementHistory(d, steps));

		// History is kept for ten pause cycles. With stepRange 3, it is cleared at 30 entries.
		if(history.Count >= 10*stepRange)
		{
			history.Clear();
		}


		yield return movementController.currentTween.WaitForCompletion();


	}

	protected override IEnumerator BaseGaandu()
	{
		gaanduHopDelay = data.gaanduHopDelay.GetRandom();

		return base.BaseGaandu();
	}

}
