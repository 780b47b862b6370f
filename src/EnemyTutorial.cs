/// <summary>
/// Tutorial enemies that never turn, return any ball they get by kicking it DOWN as a grounded ball
/// and telling the tutorial director, and stop tracking after placement. A separate wall defender
/// only sets a long wait between its actions.
/// </summary>
public class EnemyTutorialDumbGoalKeeper : Enemy
{
	protected override void OnTurnGaandu()
	{
		StopGandu();
	}

	protected override void OnGetBall(Ball b, bool isGk = false)
	{
		// The ball is kicked 14 here, compared with 7 for the other two tutorial enemies.
		b.KickBall(GridDirection.DOWN, 14, BallMovementType.GROUNDED);
		enemyDirector.tutorialDirector.ReturnBall();
	}

	/// <summary>
	/// C# takes default arguments from the static type at the call site, so a call through an Enemy
	/// reference uses the base default instead of 0.
	/// </summary>
	public override void PlaceEnemy(GridPosition p, float del = 0)
	{
		base.PlaceEnemy(p, del);
		enemyModelController.StopTracking();
	}
}


public class EnemyTutorialRowOfCones : Enemy
{
	protected override void OnTurnGaandu()
	{
		StopGandu();
	}

	protected override void OnGetBall(Ball b, bool isGk = false)
	{
		b.KickBall(GridDirection.DOWN, 7, BallMovementType.GROUNDED);
		enemyDirector.tutorialDirector.ReturnBall();
	}

	public override void PlaceEnemy(GridPosition p, float del = 0)
	{
		base.PlaceEnemy(p, del);
		// Base placement runs first, then the enemy is snapped to the middle column of the given
		// row.
		movementController.SetPosition(grid.properties.totalX/2, p.z, false);
		enemyModelController.StopTracking();
	}
}

public class EnemyTutorialStupid : Enemy
{

	protected override void OnTurnGaandu()
	{
		StopGandu();
	}

	protected override void OnGetBall(Ball b, bool isGk = false)
	{
		b.KickBall(GridDirection.DOWN, 7, BallMovementType.GROUNDED);
		enemyDirector.tutorialDirector.ReturnBall();
	}


	public override void PlaceEnemy(GridPosition p, float del = 0)
	{
		base.PlaceEnemy(p, del);
		enemyModelController.StopTracking();
	}
}












public class EnemyDefenderWallGuy : Enemy
{
	protected override System.Collections.IEnumerator Action()
	{
		// Each Action call only schedules the next one 10 later and never moves the enemy.
		nextMoveTime = 10;

		yield break;
	}
}
