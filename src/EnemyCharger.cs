/*
 * Drives a charger enemy that, once the ball comes close enough in z, hops one row DOWN per turn.
 * The hop becomes two rows with a jump-over animation when the next cell holds another enemy or a
 * player other than the current one. SetupData rolls the per-instance values once, and Action
 * rerolls speed and hop delay on every turn. BaseGaandu adds a one-time double-length wait before
 * handing over to the base Enemy routine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class EnemyCharger : Enemy {


    /// <summary>
    /// Designer-set ranges; each one is sampled with GetRandom, so one prefab yields enemies with
    /// different stats.
    /// </summary>
    [System.Serializable]
    public class ChargerEnemyData {
        public RangeSetFloat movementSpeed;
        public RangeSetFloat hopDelay;
        public RangeSetFloat ganduSpeed;
        public RangeSetInt activationRange;
        public RangeSetFloat gaanduHopDelay;
    }

    float movementSpeed;
    int activationRange;

    public ChargerEnemyData data;

    string chargerHopAnimation = "charger_hop";
    string chargerJumpAnimation = "charger_jumpover";

    bool isTurningGandu;

    protected override void SetupData () {
        ganduSpeed = data.ganduSpeed.GetRandom();
        gaanduHopDelay = data.gaanduHopDelay.GetRandom();
        activationRange = data.activationRange.GetRandom();
    }

    protected override IEnumerator BaseGaandu () {
        // Only the first call waits, for twice the delay rolled in SetupData, and then sets the
        // flag so later calls go straight to the hop.
        if (!isTurningGandu) {
            yield return new WaitForSeconds(2 * gaanduHopDelay);
            isTurningGandu = true;
        }
        enemyMovementController.SetMovementType(EnemyMovementTypes.GAANDU);
        gaanduHopDelay = data.gaanduHopDelay.GetRandom();
        enemyModelController.PlayAnimation(chargerHopAnimation);
        yield return base.BaseGaandu();
    }

    protected override void OnGetBall (Ball b, bool isGK = false) {
        // When the ball arrives from a collision with a player, hasBounce is cleared before the
        // base handling sees it.
        if (collidedWithPlayer) {
            hasBounce = false;
        }
        base.OnGetBall (b, isGK);
    }

    protected override IEnumerator Action () {
        if (enemyDirector.blazeMode) {
            yield break;
        }

        if (hasFreeze) {
            yield break;
        }

        movementSpeed = data.movementSpeed.GetRandom();
        hopDelay = data.hopDelay.GetRandom();

        movementController.moveSpeed = movementSpeed;
        nextMoveTime = hopDelay;

        GridPosition enemyPos = movementController.gridPosition;
        GridPosition ballPos = ball.movementController.gridPosition;

        // This is the z distance from the enemy to the ball. With the enemy at z 10, the ball at z
        // 6 and a range of 3, the distance is 4 > 3, so the charger stays still this turn.
        if (enemyPos.z - ballPos.z > activationRange) {
            yield break;
        }

        movementController.moveSpeed = movementSpeed;
        GridDirection dir = GridDirection.DOWN;
        int step = 1;
        GridPosition np = grid.GetNextGridPosition (enemyPos,dir,step);
        EnemyMovementTypes moveType = EnemyMovementTypes.CHARGE;
        // An enemy on the next cell, or a player there other than the current player, turns the
        // move into a two-row jump; the cell two rows down is not checked.
        enemyDirector.RunForAll(delegate(Enemy e)
        {
            if (e.IsOnEnemy(np)) {
                step = 2;
                moveType = EnemyMovementTypes.JUMP_OVER;
            }
        });
        List<Player> players = enemyDirector.playerDirector.players;
        for (int i = 0; i < players.Count; i++) {
            if (players[i].movementController.gridPosition.Equals(np) &&
                players[i] != enemyDirector.playerDirector.currentPlayer) {
                step = 2;
                moveType = EnemyMovementTypes.JUMP_OVER;
            }
        }

        enemyMovementController.SetMovementType(moveType);
        nextMoveTime = hopDelay;

        movementController.Move (dir,step);
        if (moveType == EnemyMovementTypes.CHARGE) {
            enemyModelController.PlayAnimation(chargerHopAnimation);
        } else if (moveType == EnemyMovementTypes.JUMP_OVER) {
            enemyModelController.PlayAnimation(chargerJumpAnimation);
        }

        // The coroutine ends only after the hop tween has finished.
        yield return movementController.currentTween.WaitForCompletion();
    }
}
