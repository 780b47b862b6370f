/*
 * A ball actor whose movement and model components are the ball-specific kinds, both required on
 * the same object. Most of its methods forward to those components, setting the movement type
 * before each kick or stop so the move uses it. IntroSequence drops the ball in from beside the
 * camera onto the cell next to the current player. It then starts camera tracking and moves the
 * player into that cell, with GameStart as the callback.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

[RequireComponent(typeof(BallGridMovement))]
[RequireComponent(typeof(BallModel))]
public class Ball : Actor
{
    [HideInInspector]
    public BallGridMovement ballGridMovement;

    [HideInInspector]
    public BallModel ballModel;

    GameDirector gameDirector;


    public Ball() : base() { }

    void Awake() {
      // The base Awake fetches both controllers first; the casts then give typed references to the
      // same components.
      base.Awake();

      ballGridMovement = movementController as BallGridMovement;
      ballModel = modelController as BallModel;
    }

    public void AddTypeChangeCallback(OnTypeChange t) {
      ballGridMovement.AddOnTypeChangeCallback(t);
    }

    public void RemoveTypeChangeCallback(OnTypeChange t) {
      ballGridMovement.RemoveOnTypeChangeCallback(t);
    }

    public void Init (GameDirector gd, GridDirector g) {
      // Actor.Init sets up the grid and the base movement before the ball-specific Init runs on
      // the same component.
      Init(g);
      gameDirector = gd;
      ballGridMovement.Init(this, gd);
    }

    public void KickBall(GridDirection d, int steps = 1, BallMovementType t = BallMovementType.DRIBBLE, MovementCallback cb = null) {
      SetType(t);
      movementController.Move(d, steps, cb);
    }

    public void SetOffset(GridPoint p) {
      ballGridMovement.SetOffset(p);
    }

    public void SetOffsetX(float x) {
      ballGridMovement.SetOffsetX(x);
    }

    public void Reset() {
      ballGridMovement.ResetModel();
    }

    public void StopMovement(GridPosition p, BallMovementType t = BallMovementType.DRIBBLE) {
      SetType(t);
      ballGridMovement.StopMovement(p, t, null);
    }

    void SetType(BallMovementType t) {
      ballGridMovement.type = t;
    }

    public BallMovementType GetMovementType() {
      return ballGridMovement.type;
    }

    public void SetBlazeMode(bool b) {
      ballGridMovement.SetBlazeMode(b);
    }

    public void ActivateParachute() {
      ballGridMovement.ActivateParachute(true);
      ballModel.ActivateParachute();
    }

    public void DeactivateBuffs() {
      ballGridMovement.ActivateParachute(false);
      ballModel.DeactivateParachute();
    }

    public IEnumerator IntroSequence() {

      NeoCameraDirector cam = gameDirector.cameraDirector;

      transform.eulerAngles = new Vector3(15, 0f, 0f);
      // Random.Range(0, 100) returns 0 to 99. Values 51 to 99 give sign -1 and place the ball 10
      // units toward +x from the camera; values 0 to 50 place it toward -x. Either way it sits
      // 0.23 lower and 0.14 further along z.
      int sign = Random.Range(0, 100) > 50 ? -1 : 1;
      transform.position = (cam.transform.position - new Vector3(sign * 10, 0.23f, -0.14f));

      Player currentPlayer = gameDirector.playerDirector.currentPlayer;

      GridPosition currentPlayerPosition = currentPlayer.movementController.gridPosition;

      // The ball lands on the side with more room. With totalX 10, a player at x 6 gets LEFT and
      // one at x 5 gets RIGHT.
      GridDirection sideWithRoom = currentPlayerPosition.x > grid.properties.totalX/2 ? GridDirection.LEFT : GridDirection.RIGHT;


      GridPosition positionNextToPlayer = grid.GetNextGridPosition(currentPlayerPosition,sideWithRoom, 1);
      Vector3 position = grid.GetWorldPoint(positionNextToPlayer, false);

      float moveTime = 1f;

      yield return new WaitForSeconds(0.5f);

      transform.DOMoveX(position.x, moveTime);
      transform.DOMoveZ(position.z, moveTime);
      transform.DOMoveY(position.y, moveTime).SetEase(Ease.OutBounce).OnComplete(
        delegate {
          cam.StartTracking();
          currentPlayer.movementController.Move(
            sideWithRoom,
            1,
            gameDirector.playerDirector.GameStart
          );

          // The grid position is recorded only after landing, so the tweens produce the visible
          // move.
          movementController.SetPosition(positionNextToPlayer);
        }
      );

      transform.DORotate(new Vector3(0f, 0f, 0f), 2f);
    }


}
