/*
 * Drives a goalkeeper enemy that follows the ball's column one hop at a time and charges down the
 * field if the ball stays in its column long enough. FixedUpdate counts time spent in the ball's
 * column and sets isCharging once chargeTime is reached. After that, each Action call moves one
 * row DOWN at charge speed instead of tracking sideways. Ball events for shots on goal trigger a
 * slide or jump toward the ball, unless the keeper is already charging. While charging,
 * OnTurnGaandu cancels the conversion instead of swapping the model.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public  class EnemyGoalKeeperTracker : Enemy
{
	[System.Serializable]
	public class GoalKeeperTrackerEnemyData
	{

		public RangeSetFloat movementSpeed;
		public RangeSetFloat hopDelay;
		public RangeSetFloat gaanduSpeed;
		public RangeSetInt activationRange;
		public RangeSetFloat turnDelay;
		public RangeSetInt turnDelayActivationUnits;

		public RangeSetFloat chargeSpeed;
		public RangeSetFloat chargeHopDelay;
		public RangeSetFloat chargeTime;
		public RangeSetFloat gaanduHopDelay;
	}

	private float movementSpeed;
	private int activationRange;
	private int turnDelayActivationUnits;
	private float turnDelay;

	private float chargeSpeed;
	private float chargeHopDelay;
	/// <summary>
	/// Seconds accumulated in FixedUpdate while the keeper shares the ball's column; reset to 0
	/// whenever the columns differ.
	/// </summary>
	private float ballTime;
	/// <summary>
	/// Once set, Action moves DOWN every turn, and both OnBallTypeChange and OnTurnGaandu return
	/// early.
	/// </summary>
	private bool isCharging;
	private float chargeTime;

	public GoalKeeperTrackerEnemyData data;

	private bool isCatchingBall;

	private bool isStoppingInLine;
		private bool hasNewModel;

	private string gkHopAnimation = "gk_hop";
		private string hopAnimation = "random_hop";
	private string gkDiveLeft = "gk_dive_left";
	private string gkDiveRight = "gk_dive_right";
	private string gkDiveLeftFall = "gk_land_left";
	private string gkDiveRightFall = "gk_land_right";
	private string gkExclaimAnimation = "gk_exclamation";

	private GridDirection diveDirection = GridDirection.LEFT;

	protected override void SetupData()
	{
		ganduSpeed = data.gaanduSpeed.GetRandom();

		activationRange = data.activationRange.GetRandom();
		turnDelayActivationUnits = data.turnDelayActivationUnits.GetRandom();

		chargeHopDelay = data.chargeHopDelay.GetRandom();
		chargeSpeed = data.chargeSpeed.GetRandom();
		chargeTime = data.chargeTime.GetRandom();

		// These two are cleared here, so the charge timer starts over after setup.
		ballTime = 0;
		isCharging = false;

		ball.AddTypeChangeCallback(new OnTypeChange(OnBallTypeChange));
	}

	public override void MakeCoin(GameObject mod)
	{
		enemyModelController.ToggleModel(false);
		base.MakeCoin(mod);
	}

	public override void BackFromCoin()
	{
		enemyModelController.ToggleModel(true);
		base.BackFromCoin();
	}

	public override void PlaceEnemy(GridPosition p, float del = -1)
	{
		isCatchingBall = false;
		isStoppingInLine = false;
		hasFreeze = false;

		base.PlaceEnemy(p, del);
	}

	protected override void Cleanup()
	{
		ball.RemoveTypeChangeCallback(new OnTypeChange(OnBallTypeChange));
	}


	public override void Celebrate()
	{
		StopAllCoroutines();
	}

	protected override IEnumerator Action()
	{
		if(hasFreeze || isCatchingBall || enemyDirector.blazeMode == true)
		{
			yield break;
		}


		GridPosition enemyPos = movementController.gridPosition;
		GridPosition ballPos = ball.movementController.gridPosition;

		int diff = enemyPos.z - ballPos.z;
		if(diff > activationRange)
		{
			yield break;
		}

		// Charging ignores the sideways tracking below. The speed and hop delay are re-drawn, and
		// the keeper moves one row DOWN per Action call.
		if(isCharging == true)
		{
			chargeSpeed = data.chargeSpeed.GetRandom();
			chargeHopDelay = data.chargeHopDelay.GetRandom();

			movementController.moveSpeed = chargeSpeed;

			nextMoveTime = chargeHopDelay;

			movementController.Move(GridDirection.DOWN, 1);
			yield return movementController.currentTween.WaitForCompletion();
			yield break;
		}


		movementSpeed = data.movementSpeed.GetRandom();
		hopDelay = data.hopDelay.GetRandom();
		turnDelay = data.turnDelay.GetRandom();


		movementController.moveSpeed = movementSpeed;

		float addTime = hopDelay;
		// This is assigned before the column comparison so the hop delay still applies when the
		// keeper is already in line and returns early.
		nextMoveTime = addTime;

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
		else
		{
			step = 0;
			yield break;
		}


		bool hasTurnDelay = false;
		// A turn needs at least two history entries and a new direction that differs from the last
		// move.
		if(history.Count > 1 && history[history.Count-1].direction != d)
		{
			bool hasTakenSameSteps = true;

			// A turnDelayActivationUnits value below 2 makes every such turn pause.
			if(turnDelayActivationUnits < 2)
			{
				hasTurnDelay = true;
			}
			else
			{
				// Otherwise the loop compares up to turnDelayActivationUnits neighbouring pairs
				// and pauses only if all of them match. With a value of 3, history L,L,L,L and a
				// RIGHT move pause; history L,R,L does not.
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
			enemyModelController.PlayAnimation(gkExclaimAnimation);
			yield return new WaitForSeconds(turnDelay);
		}

		movementController.Move(d, step);
		nextMoveTime = addTime;

		history.Add(new MovementHistory(d, 1));

		// With turnDelayActivationUnits 3, history is cleared once it holds 31 entries.
		if(history.Count > turnDelayActivationUnits*10)
		{
			history.Clear();
		}

		enemyModelController.PlayAnimation(gkHopAnimation);

		yield return movementController.currentTween.WaitForCompletion();
	}

	private void FixedUpdate()
	{
		if(initialized == true && isCharging == false && isCatchingBall == false)
		{
			GridPosition enemyGridPos = movementController.gridPosition;
			GridPosition ballGridPos = ball.movementController.gridPosition;

			int diffZ = enemyGridPos.z - ballGridPos.z;


			if(diffZ > activationRange)
			{
				return;
			}

			int diffX = enemyGridPos.x - ballGridPos.x;

			// Only consecutive fixed steps in the same column count. With chargeTime 1.5 and a
			// 0.02 fixed step, that is 75 steps in a row, and any step in another column resets
			// the sum.
			if(diffX == 0)
			{
				ballTime += Time.fixedDeltaTime;
			}
			else
			{
				ballTime = 0;
			}

			if(ballTime >= chargeTime)
			{
				isCharging = true;
			}
		}
	}


	private void OnBallTypeChange(BallMovementType t)
	{
		if(isCharging == true)
		{
			return;
		}
		GridPosition enemyGridPos = movementController.gridPosition;
		GridPosition ballGridPos = ball.movementController.gridPosition;

		int diffZ = enemyGridPos.z - ballGridPos.z;


		if(t != BallMovementType.GOAL_GROUNDED && t != BallMovementType.GOAL_LOBBED && t != BallMovementType.LOB_MISS_MOVEFORWARD)
		{
			return;
		}


		// The reach here is four distanceZ units, wider than the three units that freeze a missed
		// lob below.
		if(diffZ > enemyDirector.distanceZ * 4)
		{
			return;
		}


		isCatchingBall = true;


		int diffX = enemyGridPos.x - ballGridPos.x;

		GridDirection d = GridDirection.LEFT;

		if(diffX < 0)
		{
			d = GridDirection.RIGHT;
		}

		int dist = Mathf.Abs(diffX);

		// A missed lob keeps its full sideways distance. The other types move at most one column.
		if(dist > 1 && t != BallMovementType.LOB_MISS_MOVEFORWARD)
		{
			dist = 1;
		}

		// A missed lob within three distanceZ units freezes the keeper. A missed lob between three
		// and four units still moves the full distance, unless the keeper is already frozen.
		if(t == BallMovementType.LOB_MISS_MOVEFORWARD && diffZ < enemyDirector.distanceZ * 3)
		{
			dist = Mathf.Abs(diffX);
			ActivateFreeze();
		}
		else if(hasFreeze == true)
		{
			return;
		}

		EnemyMovementTypes mvType = EnemyMovementTypes.GOAL_SLIDE;

		if(t == BallMovementType.GOAL_LOBBED)
		{
			mvType = EnemyMovementTypes.GOAL_JUMP;
		}

		enemyMovementController.SetMovementType(mvType);

		movementController.moveSpeed = 10;
		movementController.Move(d, dist, null, false);

		enemyModelController.StopTracking();

		// In-line catches and missed lobs mark isStoppingInLine so OnGetBall skips the landing
		// clip.
		if(dist == 0 || t == BallMovementType.LOB_MISS_MOVEFORWARD)
		{
			diveDirection = GridDirection.UP;

			isStoppingInLine = true;
		}
		else if(d == GridDirection.LEFT)
		{
			enemyModelController.PlayAnimation(gkDiveRight);
		}
		else
		{
			enemyModelController.PlayAnimation(gkDiveLeft);
		}

		diveDirection = d;
	}

	protected override void OnGetBall(Ball b, bool isGk = false)
	{
		base.OnGetBall(b, true);

		if(isStoppingInLine == true)
		{
			return;
		}

		if(diveDirection == GridDirection.LEFT)
		{
			enemyModelController.PlayAnimation(gkDiveRightFall);
		}
		else if(diveDirection == GridDirection.RIGHT)
		{
			enemyModelController.PlayAnimation(gkDiveLeftFall);
		}
	}

	/// <summary>
	/// The method has no yield, so the draw and the clip happen as soon as it is called.
	/// </summary>
	protected override IEnumerator BaseGaandu()
	{
		gaanduHopDelay = data.gaanduHopDelay.GetRandom();

		if(hasNewModel == true)
		{
			enemyModelController.PlayAnimation(hopAnimation);
		}


		return base.BaseGaandu();
	}

    protected override void OnTurnGaandu()
    {
        // A charging keeper does not convert; StopGandu ends the conversion and the model stays
        // the same.
        if(isCharging == true)
		{
			StopGandu();
			return;
		}

		base.OnTurnGaandu();



		enemyMovementController.SetMovementType(EnemyMovementTypes.LEFT_RIGHT);


		StartCoroutine(SetNewModel());
    }


	/// <summary>
	/// After one second, this swaps in the LEFT_RIGHT model and texture and sets hasNewModel, so
	/// later BaseGaandu calls play the generic hop clip.
	/// </summary>
	private IEnumerator SetNewModel()
	{
		yield return new WaitForSeconds(1);
		GameObject newModel = enemyDirector.enemyModels.GetEnemyModel(EnemyModelType.LEFT_RIGHT);
		modelController.SetNewModel(newModel, enemyDirector.enemyTextures[EnemyModelType.LEFT_RIGHT]);


		hasNewModel = true;



	}
}
