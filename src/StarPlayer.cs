/*
 * Defines the star player modes and a Player variant that carries one. When switched in, the star
 * player steps one cell toward the middle of the grid and then starts its mode on the star
 * director for duration seconds. When it leaves, it walks five cells toward its nearer edge, past
 * the grid bounds, and destroys itself, which also removes it from the director's list.
 */
using System.Collections.Generic;
using UnityEngine;

public enum StarMode {
    NONE, SHIELD, BLUR, BOUNCE, FREEZE, PARACHUTE
}
public class StarPlayer : Player {
    public float duration;
    public StarMode starMode;
    public int repeatLines;
    public int priorityNumber;

    public override void Init(PlayerDirector d, GridDirector g, PlayerActions a) {
        director = d;
        actions = a;
        // The id comes from the director's totalIndex, which also makes the object name unique per
        // that index.
        id = director.totalIndex;
        name = "StarPlayer" + id;
        Init(g);
        playerModelController.SetBallTransform(d.gameDirector.ballController.transform);
        playerMovementController.Init(director);
    }

    public override void OnDestroy() {
        director.starPlayers.Remove(this);
    }

    public override void SwitchStarPlayer() {
        SetUpColliders();
        Debug.Log(starMode);
        // A column past totalX / 2 moves left, otherwise right, so the step always heads toward
        // the centre.
        if (movementController.gridPosition.x > grid.properties.totalX / 2) {
            movementController.Move(GridDirection.LEFT, 1, SwitchInCallback);
        } else {
            movementController.Move(GridDirection.RIGHT, 1, SwitchInCallback);
        }
    }

    bool SwitchInCallback() {
        director.gameDirector.starDirector.SetStarMode(starMode, duration);
        return true;
    }

    public void LeaveTheGround() {
        // The bounds are ignored because a five-cell walk from near an edge leaves the grid.
        movementController.IgnoreGridBounds(true);
        if (movementController.gridPosition.x > grid.properties.totalX / 2) {
            movementController.Move(GridDirection.RIGHT, 5, DestroyCallback, true);
        } else {
            movementController.Move(GridDirection.LEFT, 5, DestroyCallback, true);
        }
    }

    bool DestroyCallback() {
        Destroy(gameObject);
        return true;
    }
}
