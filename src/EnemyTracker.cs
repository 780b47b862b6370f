/*
 * Drives an enemy that steps toward the ball's column one hop at a time once the ball is within
 * activationRange rows. The enemy points before each hop and pauses with an exclamation when it
 * reverses after a run of same-direction moves. History grows only while the current player has
 * the ball, so turn pauses build up only while a player holds it. The first Action call that gets
 * past the turn check only sets started and does not move.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public  class EnemyTracker : Enemy
{
	[System.Serializable]
	public class TrackerEnemyData
	{
		public RangeSetFloat movementSpeed;
		public RangeSetFloat hopDelay;
		public RangeSetFloat ganduSpeed;
		public RangeSetFloat turnDelay;
		public RangeSetInt   turnDelayActivationUnits;
		public RangeSetInt   activationRange;
		public RangeSetFloat gaanduHopDelay;
	}

	private float movementSpeed;

	private float turnDelay;

	private int turnDelayActivationUnits;
		
	private int activationRange;
	
	public TrackerEnemyData data;

	private bool started;

	private string trackerHopAnimation = "tracker_hop";
	private string trackerExclaimAnimation = "tracker_exclamation";
	private string trackerLeftPointAnimation = "tracker_point_left";
	private string trackerRightPointAnimation = "tracker_point_right";

	protected override void SetupData()
	{
		ganduSpeed = data.ganduSpeed.GetRandom();

		turnDelayActivationUnits = data.turnDelayActivationUnits.GetRandom();

		activationRange = data.activationRange.GetRandom();
	}

	protected override IEnumerator Action()
	{
		if(hasFreeze || enemyDirector.blazeMode == true)
		{
			yield break;
		}

		movementSpeed = data.movementSpeed.GetRandom();
		hopDelay = data.hopDelay.GetRandom();

		turnDelay = data.turnDelay.GetRandom();

		movementController.moveSpeed = movementSpeed;

		GridPosition enemyPos = movementController.gridPosition;
		GridPosition ballPos = ball.movementController.gridPosition;

		int distZ = enemyPos.z - ballPos.z;
		float addTime = hopDelay;
		// This is set before the range check so the hop delay still applies when the ball is too
		// far away.
		nextMoveTime = addTime;

		if(distZ > activationRange)
		{
			yield break;
		}
		int step = 1;

		GridDirection d = GridDirection.LEFT;

		if(enemyPos.x > ballPos.x)
		{
			d = GridDirection.LEFT;
		}
		else if(enemyPos.x < ballPos.x)
		{
			d = GridDirection.RIGHT;
		}
		else if(enemyPos.x == ballPos.x)
		{
			step = 0;
			yield break;
		}

		bool hasTurnDelay = false;

		// Any single entry is enough here. If turnDelayActivationUnits is below 2, every reversal
		// pauses; otherwise all checked neighbouring pairs must share a direction.
		if(history.Count >= 1 && history[history.Count-1].direction != d)
		{
			bool hasTakenSameSteps = true;

			if(turnDelayActivationUnits < 2)
			{
				hasTurnDelay = true;
			}
			else
			{
				for(int i = 0; i < turnDelayActivationUnits && history.Count-2-i >= 0; i++)
				{
					if(history[history.Count-1-i].direction != history[history.Count-2-i].direction)
					{
						hasTakenSameSteps = false;
					}

				}
			}


			if(hasTakenSameSteps == true)
			{
				hasTurnDelay = true;
			}
		}
			
		if(hasTurnDelay == true)
		{
			enemyModelController.PlayAnimation(trackerExclaimAnimation);

			yield return new WaitForSeconds(turnDelay);
		}


		// The first Action call that reaches this point only sets started and does not move.
		if(started == false)
		{
			started = true;
			yield break;
		}



		if(step == 0)
		{
			
		}
		else if(d == GridDirection.LEFT)
		{
			enemyModelController.PlayAnimation(trackerRightPointAnimation);
		}
		else
		{
			enemyModelController.PlayAnimation(trackerLeftPointAnimation);
		}

		// The enemy points for 0.4 seconds before hopping. nextMoveTime is reduced by the same
		// amount, so with hopDelay 1.0 it becomes 0.6.
		yield return new WaitForSeconds(0.4f);

		movementController.Move(d, step);

		enemyModelController.PlayAnimation(trackerHopAnimation);
		
		nextMoveTime = addTime-0.4f;

		// While the current player has the ball, history grows. Otherwise it is cleared, so the
		// turn pause can only trigger during the player's current possession.
		if(enemyDirector.playerDirector.currentPlayer.hasBall == true)
		{
			history.Add(new MovementHistory(d, 1));
		}
		else
		{
			history.Clear();
		}

		yield return movementController.currentTween.WaitForCompletion();

		if(step == 0)
		{
			
		}
		else if(d == GridDirection.LEFT)
		{
			enemyModelController.PlayAnimation(trackerRightPointAnimation);
		}
		else
		{
			enemyModelController.PlayAnimation(trackerLeftPointAnimation);
		}
	}

	protected override IEnumerator BaseGaandu()
	{
		gaanduHopDelay = data.gaanduHopDelay.GetRandom();

		enemyModelController.PlayAnimation(trackerHopAnimation);

		return base.BaseGaandu();
	}
}
