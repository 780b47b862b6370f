/*
 * Tweens the player to its current grid cell at a speed raised by blaze mode and blur, with a
 * separate hop and a dribble animation for real moves. MoveTo reads the director's blaze flag and
 * the player's blur flag, turns them into multipliers, then builds fresh tweens and hooks the
 * pending callback onto the main move.
 */
using UnityEngine;
using DG.Tweening;

public class PlayerGridMovement : ActorGridMovement {
    Sequence hopTween;
    PlayerDirector playerDirector;
    public float blazeModeIncrease;
    
    float blazeModeMultiplier, flashModeMultiplier;

    public float flashModeIncrease = 2;

    PlayerModel playerModel;
    Player player;
    public void Init(PlayerDirector d) {
        playerDirector = d;
        playerModel = GetComponent<PlayerModel>();
        player = GetComponent<Player>();
        Initialize();
    }

    public override void MoveTo() {
        if (playerDirector.blazeMode) {
            blazeModeMultiplier = blazeModeIncrease;
        } else {
            blazeModeMultiplier = 0;
        }
        if (player.hasBlur) {
            flashModeMultiplier = flashModeIncrease;
        } else {
            flashModeMultiplier = 0f;
        }
        GridPoint p = gridPoint;
        Vector3 worldP = grid.GetWorldPoint(p);
        float distance = Vector3.Distance(transform.position, worldP);
        // The multipliers add to the base speed. For example, moveSpeed 4 with blazeModeIncrease
        // 0.5 and no blur gives 4 + 2 + 0 = 6, so a distance of 3 takes 0.5 seconds.
        float time = (distance) / (moveSpeed + (moveSpeed * blazeModeMultiplier) + (moveSpeed * flashModeMultiplier));
        // Earlier tweens are killed first so that two moves never fight over the transform when
        // MoveTo is called mid-move.
        if (currentTween != null) {
            currentTween.Kill(false);
        }
        if (hopTween != null) {
            hopTween.Kill(false);
        }
        currentTween = DOTween.Sequence();
        currentTween.Append(actorTransform.DOMove(worldP, time));
        // The hop and the animation are skipped when the actor is already on the cell. The hop is
        // its own sequence: it rises 0.2 above y_base for half the time and lands for the other
        // half, and the completion callback waits only on the main move.
        if (distance > 0.01f) {
            hopTween = DOTween.Sequence();
            hopTween.Append(actorTransform.DOMoveY(p.y_base + 0.2f, time / 2f));
            hopTween.Append(actorTransform.DOMoveY(p.y_base, time / 2f));
            playerModel.PlayAnimation("dribble");
        }

        if (cb != null) {
            // cb is cleared after it runs, so a later MoveTo without a new callback does not fire
            // it again.
            currentTween.OnComplete(() => {
                cb();
                cb = null;
            });
        }
    }
}
