/*
 * Drives one grid enemy. Awake spawns two child trigger objects from prefabs, and Init links the
 * enemy to its director, grid and ball, gives it a sequential id and binds the triggers to ball
 * and player handlers. PlaceEnemy sets the grid cell and starts the DoAction loop, which each
 * round runs either the overridable Action or the BaseGaandu chase and then waits nextMoveTime. If
 * the ball leaves the wall trigger on the enemy's forward side and no bounce buff is active, the
 * enemy sets isGaandu and starts stepping toward the ball. Ball contact kills the enemy in blaze
 * mode, kicks the ball back under a bounce buff, or otherwise kicks it and ends the game. Init
 * must follow Awake and precede PlaceEnemy, and OnDestroy removes the enemy from the director list
 * that matches its flags.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(EnemyGridMovement))]
[RequireComponent(typeof(EnemyModel))]
public class Enemy : Actor {
    protected EnemyDirector enemyDirector;
    public int id;

    /// <summary>
    /// Init passes these tags to BindTriggers as the tag each trigger listens for.
    /// </summary>
    private string ballTag = "Ball";
    private string playerTag = "PlayerUnit";
    /// <summary>
    /// The wait in seconds between DoAction rounds. BaseGaandu rewrites it every chase round, and
    /// OnCollideWithPlayer sets it to 0.
    /// </summary>
    protected float nextMoveTime = 1.0f;

    /// <summary>
    /// Components on the two child triggers made in Awake; bodyCollider and playerCollider both
    /// come from the same body child.
    /// </summary>
    private EnemyBallCollider wallCollider;
    private EnemyBallCollider bodyCollider;
    private EnemyPlayerCollider playerCollider;

    public GameObject wallColliderPrefab;
    public GameObject bodyColliderPrefab;

    [HideInInspector]
    public EnemyGridMovement enemyMovementController;
    [HideInInspector]
    public EnemyModel enemyModelController;

    public bool isSpecial;
    public bool isGoalie;
	[HideInInspector]
	public bool isGaandu;

    /// <summary>
    /// SetupData assigns all three (1 each by default), and subclasses can override it. BaseGaandu
    /// uses ganduSpeed as the move speed and gaanduHopDelay as the wait between chase steps.
    /// </summary>
    protected float ganduSpeed;
    protected float hopDelay;
    protected float gaanduHopDelay;

    protected List<MovementHistory> history;
    protected Ball ball;

    private bool hasShield;
    private bool chaseFaster;
	/// <summary>
	/// Set on every player collision, whatever buffs are active.
	/// </summary>
	protected bool collidedWithPlayer;

    protected bool hasFreeze;
    protected bool hasBounce;

    /// <summary>
    /// Raised by PlaceEnemy after the cell is set, so subclasses can react to where they were
    /// placed.
    /// </summary>
    protected event OnPositionSet OnPlaceEnemy;

    /// <summary>
    /// Init binds handlers on all three colliders, so this must run first.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        GameObject wallTrigger = Object.Instantiate(wallColliderPrefab);
        wallTrigger.transform.SetParent(transform);
        wallTrigger.name = "Wall";
        wallCollider = wallTrigger.GetComponent<EnemyBallCollider>();
        GameObject bodyTrigger = Object.Instantiate(bodyColliderPrefab);
        bodyTrigger.transform.SetParent(transform);
        bodyTrigger.name = "Collider";
        bodyCollider = bodyTrigger.GetComponent<EnemyBallCollider>();
        playerCollider = bodyTrigger.GetComponent<EnemyPlayerCollider>();
    }

    /// <summary>
    /// The id comes from pre-incrementing the director's shared totalIndex. With totalIndex at 0,
    /// the first enemy gets id 1 and the name Enemy1. SetupData runs last, so subclass overrides
    /// see a fully wired enemy.
    /// </summary>
    public virtual void Init(EnemyDirector d, GridDirector g) {
        enemyDirector = d;
        enemyMovementController = (movementController as EnemyGridMovement);
        enemyModelController = (modelController as EnemyModel);
        id = ++enemyDirector.totalIndex;
        transform.name = "Enemy" + id;
        history = new List<MovementHistory>();
        ball = d.ball;

        Init(g);

        enemyMovementController.SetBall(ball);
        enemyModelController.SetBallTransform(ball.transform);

        wallCollider.BindTriggers(ballTag, OnBallEnterLine, OnBallExitLine);
        bodyCollider.BindTriggers(ballTag, OnBallEnterBody, null);
        playerCollider.BindTriggers(playerTag, OnCollideWithPlayer, OnExitPlayer);

        SetupData();
    }

    /// <summary>
    /// With a shield the enemy flies off the grid. A chasing enemy instead resets the player, marks
    /// it off the line and moves it one row UP. chaseFaster then makes every later BaseGaandu round
    /// set nextMoveTime to 0, so the chase runs with no pause.
    /// </summary>
    protected virtual void OnCollideWithPlayer(Player p) {
        if (hasShield) {
            ThrowAwaySelf();
        } else if (isGaandu) {
            p.ResetFlags();
            p.isOffTheLine = true;
            p.movementController.Move(GridDirection.UP);
            chaseFaster = true;
            nextMoveTime = 0;
        }
        collidedWithPlayer = true;
    }

    /// <summary>
    /// Only sets the flag. OnCollideWithPlayer and OnGetBall read it.
    /// </summary>
    public void ActivateShield(bool activate = true) {
        hasShield = activate;
    }

    public virtual void ActivateBounce(bool activate = true) {
        hasBounce = activate;
        enemyModelController.ActivateBounce(activate);
    }

	/// <summary>
	/// A chasing enemy ignores freeze requests, deactivation included, so hasFreeze keeps whatever
	/// value it had.
	/// </summary>
	public virtual void ActivateFreeze(bool activate = true) {
		if (isGaandu) {
			return;
		}
        hasFreeze = activate;
        enemyModelController.ActivateFreeze(activate);
    }

    public void ActivateBlur(bool activate = true) {
        
    }

    /// <summary>
    /// Freeze is skipped for chasing enemies by ActivateFreeze's own guard.
    /// </summary>
    public virtual void DeactivateBuffs() {
        ActivateBounce(false);
        ActivateShield(false);
        ActivateFreeze(false);
        ActivateBlur(false);
    }

    protected virtual void OnExitPlayer(Player p) {

    }

    protected virtual void SetupData() {
        ganduSpeed = 1.0f;
        hopDelay = 1.0f;
        gaanduHopDelay = 1.0f;
    }

    /// <summary>
    /// A negative del (the default -1) picks a random start delay between 0 and 2 seconds. The same
    /// delay feeds both the action loop and the idle-animation offset. The director's ResetEnemy
    /// calls this again on non-chasing enemies.
    /// </summary>
    public virtual void PlaceEnemy(GridPosition p, float del = -1f) {
        movementController.SetPosition(p);
        if (OnPlaceEnemy != null) {
            OnPlaceEnemy(p);
        }
        float idleDel = del;
        if (del < 0) {
            idleDel = Random.Range(0f, 2f);
        }
        StartAction(idleDel);
        StartCoroutine(StartIdleAnimation(idleDel));
    }

    /// <summary>
    /// Resets and pauses the model, then unpauses it after a random wait between 0 and del, so
    /// placed enemies don't animate in step.
    /// </summary>
    public IEnumerator StartIdleAnimation(float del) {
        enemyModelController.Reset();
        enemyModelController.PauseAnimation();
        yield return new WaitForSeconds(Random.Range(0, del));
        enemyModelController.PauseAnimation(false);
    }

    void StartAction(float del) {
        StartCoroutine(DoAction(del));
    }

    /// <summary>
    /// Checks isGaandu at the top of each round, so turning into a chaser takes effect from the
    /// next round. The loop ends once initialized is false, or when StopAllCoroutines is called on
    /// this enemy.
    /// </summary>
    IEnumerator DoAction(float del) {
        yield return new WaitForSeconds(del);
        while (true) {
            if (!initialized) {
                yield break;
            }
            if (isGaandu) {
                yield return StartCoroutine(BaseGaandu());
            } else {
                yield return StartCoroutine(Action());
            }
            yield return new WaitForSeconds(nextMoveTime);
        }
    }

    /// <summary>
    /// The default only waits one frame; subclasses override it with their own movement.
    /// </summary>
    protected virtual IEnumerator Action() {
        yield return new WaitForEndOfFrame();
    }

    void OnBallEnterLine(Ball b) {
    }

    /// <summary>
    /// This is ignored in blaze mode and while bouncing. A positive dot product means the ball was
    /// in front of the enemy when it left the wall trigger.
    /// </summary>
    void OnBallExitLine(Ball b) {
        if (enemyDirector.blazeMode) {
            return;
        }
        if (!hasBounce) {
            float d = GetDirectionOfEntry(b);
            if (d > 0) {
                StartCoroutine(TurnGandu());
            }
        }
    }

    public virtual bool IsOnEnemy(GridPosition p) {
        return movementController.gridPosition.Equals(p);
    }

    /// <summary>
    /// Projects the offset to the ball onto the enemy's forward axis. For example, forward (0,0,1)
    /// and ball offset (1,0,2) give 2, so the ball is on the forward side.
    /// </summary>
    float GetDirectionOfEntry(Ball b) {
        Vector3 d = b.transform.position - transform.position;
        return Vector3.Dot(transform.forward, d);
    }

    void OnBallEnterBody(Ball b) {
        OnGetBall(b);
    }

    public virtual void MakeCoin(GameObject mod) {
        enemyModelController.MakeCoin(mod);
    }

    public virtual void StartBlinking() {
        enemyModelController.StartBlinking();
    }

    public virtual void BackFromCoin() {
        enemyModelController.BackFromCoin();
    }

    /// <summary>
    /// The 0.2 s wait lets the death animation start before the object goes. OnDestroy then removes
    /// the enemy from its director list.
    /// </summary>
    IEnumerator DieAndSpawnCoins() {
        yield return new WaitForSeconds(0.2f);
        enemyDirector.gameDirector.coinsDirector.GiveCoins(1);
        GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// In blaze mode any ball except LOB_MISS_MOVEFORWARD kills the enemy. A LOB_MISS_MOVEFORWARD
    /// ball falls through to the normal handling below. With isGK true the ball is stopped on the
    /// enemy's own cell, offset half a unit back on z, instead of being kicked 20 cells DOWN.
    /// </summary>
    protected virtual void OnGetBall(Ball b, bool isGK = false) {
        bool kick = false;
        if (enemyDirector.blazeMode) {
            if (b.ballGridMovement.type == BallMovementType.LOB_MISS_MOVEFORWARD) {
            } else {
                enemyModelController.PlayAnimation("enemy_death");
                StopAllCoroutines();
                movementController.StopAllCoroutines();
                StartCoroutine(DieAndSpawnCoins());
                return;
            }
        }
        // A shielded chaser lets the ball pass: no kick, no game over, no animation.
        if (isGaandu && hasShield) {
            //Nothing
        } else if (hasBounce && !isGaandu) {
            //Kick ball and gain control
            b.KickBall(GridDirection.DOWN, enemyDirector.distanceZ, BallMovementType.DRIBBLE);
            enemyDirector.playerDirector.GiveControlBackToPreviousPlayer();
            kick = true;
            enemyDirector.PlayRubberEffect();
        } else {
            if (isGK) {
                b.SetOffset(new GridPoint(0f, 0f, -0.5f));
                b.StopMovement(movementController.gridPosition, BallMovementType.DRIBBLE);
            } else {
                b.KickBall(GridDirection.DOWN, 20, BallMovementType.ENEMY_KICK);
                enemyDirector.PlayKickEffect();
            }
            OnKickBall();
            enemyDirector.GameOver(isGaandu);
            kick = true;
        }

        // The animation mirrors by quadrant. A ball ahead and to the right (dx 1, dz 1) plays
        // kick_left, a ball behind and to the left plays kick_left, and every other case, such as
        // dx 1, dz -1, plays kick_right.
        if (kick) {
            string animName = "enemy_kick_right";
            float horz = b.transform.position.x - transform.position.x;
            float vert = b.transform.position.z - transform.position.z;
            if (vert > 0) {
                if (horz > 0) {
                    animName = "enemy_kick_left";
                }
            } else {
                if (horz < 0) {
                    animName = "enemy_kick_left";
                }
            }
            enemyModelController.PlayAnimation(animName);
        }
    }

    /// <summary>
    /// Stops the action loop and flies 10 cells toward the farther side. With totalX 6, x 4 goes
    /// LEFT and x 3 goes RIGHT. Grid bounds are ignored so the enemy can leave the grid, and
    /// FLY_AWAY gives the tallest hop in EnemyGridMovement.
    /// </summary>
    void ThrowAwaySelf() {
        StopAllCoroutines();
        GridDirection d = GridDirection.RIGHT;
        if (movementController.gridPosition.x > grid.properties.totalX / 2) {
            d = GridDirection.LEFT;
        }
        int steps = 10;
        movementController.IgnoreGridBounds(true);
        movementController.moveSpeed = 3f;
        enemyMovementController.SetMovementType(EnemyMovementTypes.FLY_AWAY);
        movementController.Move(d, steps, null, true);
        enemyModelController.PlayAnimation("enemy_fly");
        enemyDirector.PlayRepelEffect();
    }

    protected virtual void OnKickBall() {

    }

    protected virtual void OnTurnGaandu() {

    }

    /// <summary>
    /// Stopping all coroutines ends the action loop and any chase in progress.
    /// </summary>
    public virtual void Celebrate() {
        enemyModelController.Celebrate();
        StopAllCoroutines();
    }

    /// <summary>
    /// The freeze visual is cleared on the model only; hasFreeze is left as it was.
    /// </summary>
    IEnumerator TurnGandu() {
        yield return new WaitForSeconds(0.1f);
        isGaandu = true;
        enemyModelController.ActivateFreeze(false);
        OnTurnGaandu();
    }

    /// <summary>
    /// This only acts on chasers, but it stops every coroutine on this enemy, including DoAction.
    /// </summary>
    public void StopGandu() {
        if (isGaandu) {
            StopAllCoroutines();
        }
    }

    /// <summary>
    /// Closes the z gap first and then the x gap, one cell per round. For enemy (2,10) and ball
    /// (4,7), diffZ is 3, so the enemy moves DOWN. Once z matches, diffX -2 moves it RIGHT.
    /// nextMoveTime is set before any early exit, so even a round that doesn't move still waits.
    /// </summary>
    protected virtual IEnumerator BaseGaandu() {
        if (enemyDirector.blazeMode) {
            yield break;
        }
        GridPosition ballPos = ball.movementController.gridPosition;
        GridPosition enemyPos = movementController.gridPosition;

        int diffZ = (enemyPos.z - ballPos.z);
        int diffX = (enemyPos.x - ballPos.x);

        GridDirection dir = GridDirection.LEFT;
        int step = 1;
        float addTime = gaanduHopDelay;
        if (diffZ != 0) {
            if (diffZ > 0) {
                dir = GridDirection.DOWN;
            } else {
                dir = GridDirection.UP;
            }
        } else if (diffX > 0) {
            dir = GridDirection.LEFT;
        } else if (diffX < 0) {
            dir = GridDirection.RIGHT;
        } else {
            step = 0;
        }
        GridPosition nextPos = grid.GetNextGridPosition(movementController.gridPosition, dir, step);

        if (chaseFaster) {
            addTime = 0.0f;
        }
        nextMoveTime = addTime;

        if (step == 0 || (enemyPos.x == ballPos.x && enemyPos.z == ballPos.z)) {
            yield break;
        }
        movementController.moveSpeed = ganduSpeed;
        movementController.Move(dir, step);
        // Waiting for the tween means the nextMoveTime pause starts after the hop lands.
        yield return movementController.currentTween.WaitForCompletion();
    }

    protected virtual void Cleanup() {

    }

    /// <summary>
    /// Checks goalie first, then special, else regular. This must match the list the director added
    /// the enemy to.
    /// </summary>
    void OnDestroy() {
        StopAllCoroutines();
        Cleanup();
        if (isGoalie) {
            enemyDirector.goalies.Remove(this);
        } else if (isSpecial) {
            enemyDirector.specialEnemies.Remove(this);
        } else {
            enemyDirector.enemies.Remove(this);
        }
    }
}
