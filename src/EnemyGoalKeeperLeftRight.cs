/*
 * Drives a goalkeeper enemy that hops one column at a time inside a random horizontal band and
 * reacts to shots at goal by diving toward the ball. SetupData picks the band and subscribes
 * OnBallTypeChange to the ball, and Cleanup removes that subscription. Each Action call makes at
 * most one hop, and only while the ball is within activationRange rows. A goal-type ball event
 * sets isCatchingBall, which stops further hops, and starts a slide or jump toward the ball's
 * column. OnGetBall then plays the landing clip that matches the dive direction.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public  class EnemyGoalKeeperLeftRight : Enemy
{
	[System.Serializable]
	public class GoalKeeperLeftRightEnemyData
	{
		public RangeSetFloat movementSpeed;
		public RangeSetFloat hopDelay;
		public RangeSetFloat ganduSpeed;
		public RangeSetInt  stepRange;
		public RangeSetFloat stepDelay;
		public RangeSetInt activationRange;
		public RangeSetInt gridSpan;
		public RangeSetFloat gaanduHopDelay;

	}
	

	/// <summary>
	/// Re-rolled from data on every Action call, not once per placement.
	/// </summary>
	private float movementSpeed;
	private int activationRange;

	private float stepDelay;
	private int stepRange;
	private int gridSpan;
	/// <summary>
	/// minGridX and maxGridX bound the band, set once in SetupData; the hop logic turns the keeper
	/// around when its next cell reaches either edge.
	/// </summary>
	private int minGridX;
	private int maxGridX;

	private bool needsToWait;

	public GoalKeeperLeftRightEnemyData data;

	/// <summary>
	/// Set by OnBallTypeChange and cleared only by PlaceEnemy; while it is true, Action returns at
	/// once so a dive is not interrupted by a hop.
	/// </summary>
	private bool isCatchingBall;

	/// <summary>
	/// True when the keeper catches by staying in its column rather than diving sideways; OnGetBall
	/// then skips the landing animation.
	/// </summary>
	private bool isStoppingInLine;

	private bool hasNewModel;

	private string gkHopAnimation = "gk_hop";
	private string hopAnimation = "random_hop";
	private string gkDiveLeft = "gk_dive_left";
	private string gkDiveRight = "gk_dive_right";
	private string gkDiveLeftFall = "gk_land_left";
	private string gkDiveRightFall = "gk_land_right";

	private GridDirection diveDirection = GridDirection.LEFT;


	protected override void SetupData()
	{
		ganduSpeed = data.ganduSpeed.GetRandom();

		activationRange = data.activationRange.GetRandom();
		stepRange = data.stepRange.GetRandom();

		gridSpan = data.gridSpan.GetRandom();

		// Clamping to totalX-1 keeps the upper bound of the Random.Range below positive, so there
		// is always at least one start column.
		if(gridSpan >= grid.properties.totalX)
		{
			gridSpan = grid.properties.totalX-1;
		}

		// The int overload of Random.Range excludes its upper bound. With totalX 5 and gridSpan 3,
		// minGridX is 0 or 1 and maxGridX is 3 or 4.
		minGridX = Random.Range(0, grid.properties.totalX - gridSpan);
		maxGridX = minGridX + gridSpan;

		ball.AddTypeChangeCallback(new OnTypeChange(OnBallTypeChange));
	}

	public override void PlaceEnemy(GridPosition p, float del = -1)
	{
		// These flags are cleared before base placement so a re-placed keeper starts with no
		// leftover catch or freeze state.
		isCatchingBall = false;
		isStoppingInLine = false;
		hasFreeze = false;


		base.PlaceEnemy(p, del);
	}

	protected override void Cleanup()
	{
		ball.RemoveTypeChangeCallback(new OnTypeChange(OnBallTypeChange));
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

	protected override IEnumerator Action()
	{
		if(hasFreeze || isCatchingBall || enemyDirector.blazeMode == true)
		{
			yield break;
		}

		enemyMovementController.SetMovementType(EnemyMovementTypes.LEFT_RIGHT);

		GridPosition enemyPos = movementController.gridPosition;
		GridPosition ballPos = ball.movementController.gridPosition;

		int diff = enemyPos.z - ballPos.z;
		// diff is positive while the keeper is ahead of the ball in z; the keeper stays still
		// until the ball comes within activationRange rows.
		if(diff > activationRange)
		{
			yield break;
		}

		movementSpeed = data.movementSpeed.GetRandom();
		hopDelay = data.hopDelay.GetRandom();
		stepDelay = data.stepDelay.GetRandom();


		movementController.moveSpeed = movementSpeed;

		int steps = 1; 

		// A count divisible by stepRange, including 0, adds stepDelay to this hop's wait. With
		// stepRange 3, history grows 0, 1, 2, 3 and is cleared at 3, so every third hop pauses.
		if(stepRange > 1 && history.Count % stepRange == 0)
		{
			needsToWait = true;
		}
		else
		{
			needsToWait = false;
		}

		
		GridDirection d = GridDirection.LEFT;

		// Values 0 to 49 pick RIGHT, so both directions are equally likely.
		int r = Random.Range(0, 100);

		if(r < 50)
		{
			d = GridDirection.RIGHT;
		}

		// The cell one step away is probed. If it reaches either band edge the direction is forced
		// back inward, and the second check wins if both match.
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

			// The cycle length is re-drawn on every pause, so pause spacing varies within one
			// placement.
			stepRange = data.stepRange.GetRandom();
		}


		movementController.Move(d, steps);
		nextMoveTime = addTime;

		history.Add(new MovementHistory(d, steps));

		if(history.Count >= stepRange)
		{
			history.Clear();
		}


		enemyModelController.PlayAnimation(gkHopAnimation);

		yield return movementController.currentTween.WaitForCompletion();
	}

	public override void Celebrate()
	{
		StopAllCoroutines();
	}
	private void OnBallTypeChange(BallMovementType t)
	{
		GridPosition enemyGridPos = movementController.gridPosition;
		GridPosition ballGridPos = ball.movementController.gridPosition;

		int diffZ = enemyGridPos.z - ballGridPos.z;


		// Only these three ball types can start a catch; every other ball type is ignored.
		if(t != BallMovementType.GOAL_GROUNDED && t != BallMovementType.GOAL_LOBBED && t != BallMovementType.LOB_MISS_MOVEFORWARD)
		{
			return;
		}


		// The keeper reacts only while the ball is within three distanceZ units of rows.
		if(diffZ > enemyDirector.distanceZ * 3)
		{
			return;
		}

		if(enemyDirector.blazeMode == true)
		{
			return;
		}


		// This flag is set before the freeze check below, so even when that check returns early,
		// Action stays idle.
		isCatchingBall = true;


		// A negative diffX means the ball is to the right. With the keeper at x 2 and the ball at
		// x 4, diffX is -2, so the keeper moves RIGHT and dist is clamped to 1.
		int diffX = enemyGridPos.x - ballGridPos.x;

		GridDirection d = GridDirection.LEFT;

		if(diffX < 0)
		{
			d = GridDirection.RIGHT;
		}

		int dist = Mathf.Abs(diffX);

		if(diffX == 0)
		{
			dist = 0;
		}

		if(dist > 1)
		{
			dist = 1;
		}

		// A missed lob uses the full column distance and freezes the keeper. For the other catch
		// types, a keeper that is already frozen does not move.
		if(t == BallMovementType.LOB_MISS_MOVEFORWARD)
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

		movementController.moveSpeed = 15;
		movementController.Move(d, dist);

		enemyModelController.StopTracking();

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

		// With hasBounce set and isGaandu false, the landing clip is skipped.
		if(hasBounce == true && isGaandu == false)
		{
			return;
		}



		// An UP direction matches neither branch, so no landing clip plays.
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
	/// The method has no yield, so it runs when called: the delay is drawn and the clip starts
	/// before the base enumerator is handed back.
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
		base.OnTurnGaandu();



		enemyMovementController.SetMovementType(EnemyMovementTypes.LEFT_RIGHT);


		StartCoroutine(SetNewModel());


	}


	/// <summary>
	/// After a one-second wait, this swaps in the LEFT_RIGHT model and texture. It then sets
	/// hasNewModel so later BaseGaandu calls play the generic hop clip.
	/// </summary>
	private IEnumerator SetNewModel()
	{
		yield return new WaitForSeconds(1);
		GameObject newModel = enemyDirector.enemyModels.GetEnemyModel(EnemyModelType.LEFT_RIGHT);
		modelController.SetNewModel(newModel, enemyDirector.enemyTextures[EnemyModelType.LEFT_RIGHT]);


		hasNewModel = true;


	}
}
