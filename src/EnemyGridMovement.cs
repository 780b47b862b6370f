/*
 * Moves an enemy to its current grid point with a DOTween position tween plus a separate vertical
 * hop tween. Each movement type sets the hop height, and the goalkeeper types also set the hop
 * duration.
 */
using UnityEngine;
using DG.Tweening;

public class EnemyGridMovement : ActorGridMovement {

	Sequence hopTween;
	[HideInInspector]
	public EnemyMovementTypes type;
	Ball ball;

	public void SetMovementType(EnemyMovementTypes t) {
		type = t;
	}

	public void SetBall(Ball b) {
		ball = b;
	}


	/// <summary>
	/// Speed is scaled by the grid width for sideways moves and by the length when z changes. With
	/// width 1, moveSpeed 2 and a 1-unit move, the move takes 0.5 s. Old tweens are killed, so a
	/// new move replaces an unfinished one. The hop rises for half the time and then lands at y 0.
	/// </summary>
	public override void MoveTo() {
		GridPoint g = gridPoint;
		Vector3 targPos = new Vector3(g.x, g.y_base, g.z);
		float axisSpeed = grid.properties.width * moveSpeed;
		if (targPos.z != transform.position.z) {
			axisSpeed = grid.properties.length * moveSpeed;
		}
		float dist = Vector3.Distance(transform.position, targPos);
		float totalTime = dist / axisSpeed;
		if (currentTween != null) {
			currentTween.Kill();
		}

		currentTween = DOTween.Sequence();
		currentTween.Append(actorTransform.DOMove(targPos, totalTime).OnComplete(() => {
			if (cb != null) {
				cb();
			}
		}));

		if (hopTween != null) {
			hopTween.Kill();
		}
		float hopTime = totalTime;
		float hopHeight = 0.2f;
		switch (type) {
			case EnemyMovementTypes.LEFT_RIGHT:
				hopHeight = 0.2f;
				break;
			case EnemyMovementTypes.GAANDU:
				hopHeight = 0.1f;
				break;
			case EnemyMovementTypes.SLIDE:
				hopHeight = 0f;
				break;
			case EnemyMovementTypes.GOAL_JUMP:
				hopHeight = 1f;
				// The hop lasts twice the ball's travel time to this row, so the keeper is still
				// airborne when the ball arrives.
				float goalDistance = gridPoint.z - ball.movementController.gridPoint.z;
				hopTime = goalDistance / ball.ballGridMovement.lobbedGoalSpeed * 2;
				break;
			case EnemyMovementTypes.GOAL_SLIDE:
				hopHeight = 0.5f;
				float gk_goalDistance = gridPoint.z - ball.movementController.gridPoint.z;
				hopTime = gk_goalDistance / ball.ballGridMovement.groundedGoalSpeed * 2;
				break;
			case EnemyMovementTypes.CHARGE:
				hopHeight = 0.3f;
				break;
			case EnemyMovementTypes.JUMP_OVER:
				hopHeight = 3f;
				break;
			case EnemyMovementTypes.FLY_AWAY:
				hopHeight = 5f;
				break;
		}
		// Goal moves hop even without sideways travel. For the other types, a move under 0.01
		// units gets no hop.
		if (dist > 0.01f || type == EnemyMovementTypes.GOAL_JUMP || type == EnemyMovementTypes.GOAL_SLIDE) {
			hopTween = DOTween.Sequence();
			hopTween.Append(actorTransform.DOMoveY(hopHeight, hopTime / 2));
			hopTween.Append(actorTransform.DOMoveY(0f, hopTime / 2));
		}
	}
}
