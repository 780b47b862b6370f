/*
 * Controls one teammate on the grid and reacts to the ball through three child trigger colliders:
 * the line wall, the perfect zone and the body. Awake creates the colliders, and Init receives the
 * PlayerDirector, grid and PlayerActions, then assigns the id and hooks up ball, movement and
 * triggers. The trigger callbacks set hasBall, hasPerfect and hasBallInRange and pass events on,
 * while the shield, blur and star-player methods change behaviour during play.
 */
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;

[RequireComponent(typeof(PlayerModel))]
[RequireComponent(typeof(PlayerGridMovement))]
public class Player : Actor {
	public int id;

	protected PlayerDirector director;
	protected PlayerActions actions;

	[HideInInspector]
	public PlayerBallCollider wallCollider;

	[HideInInspector]
	public PlayerBallCollider perfectCollider;

	[HideInInspector]
	public PlayerBallCollider bodyCollider;

	public GameObject wallColliderPrefab;
	public GameObject perfectColliderPrefab;
	public GameObject bodyColliderPrefab;

	[HideInInspector]
	public Player nextPlayer;

	public bool hasBall;
	public bool hasPerfect;
	public bool hasBallInRange;

	[HideInInspector]
	public PlayerModel playerModelController;
	[HideInInspector]
	public PlayerGridMovement playerMovementController;

	[HideInInspector]
	public bool isOffTheLine;

	public GameObject shieldObject;
	[HideInInspector]
	public bool hasShield;
	[HideInInspector]
	public bool hasBlur;

	private string ballTag = "Ball";
	private string shieldObjectKey = "shield";

	/// <summary>
	/// Each collider is made a child at the player's local origin, so it moves and turns with the
	/// player.
	/// </summary>
	protected override void Awake()
	{
		base.Awake ();

		// Wall
		GameObject w = Instantiate (wallColliderPrefab);
		w.name = "Wall";
		w.transform.SetParent (this.transform);
		w.transform.localPosition = Vector3.zero;
		wallCollider = w.GetComponent<PlayerBallCollider> ();


		// Perfect
		GameObject p = Instantiate (perfectColliderPrefab);
		p.name = "PerfectCollider";
		p.transform.SetParent (this.transform);
		p.transform.localPosition = Vector3.zero;
		perfectCollider = p.GetComponent<PlayerBallCollider> ();

		// Body
		GameObject b = Instantiate (bodyColliderPrefab);
		b.name = "BodyCollider";
		b.transform.SetParent (this.transform);
		b.transform.localPosition = Vector3.zero;
		bodyCollider = b.GetComponent<PlayerBallCollider> ();

		playerModelController = this.modelController as PlayerModel;
		playerMovementController = this.movementController as PlayerGridMovement;
	}

	public virtual void Init(PlayerDirector d, GridDirector g, PlayerActions a)
	{
		director = d;
		actions = a;

		// Pre-increment takes the next number from the director's shared counter; with a counter
		// of 0 the first player becomes Player1.
		id = ++director.totalIndex;
		this.transform.name = "Player" + id;

		hasBlur = false;
		hasShield = false;

		Init (g);
		playerModelController.SetBallTransform (d.gameDirector.ballController.transform);
		playerMovementController.Init (director);
		SetUpColliders ();
		// Triggers are bound last, so no ball callback runs before director and actions are set.
		SetUpWall ();
	}


	protected void SetUpColliders ()
	{
		perfectCollider.BindTriggers (ballTag, OnCollideWithPerfect, OnExitPerfect);
		bodyCollider.BindTriggers (ballTag, OnCollideWithBody, OnExitBody);
	}

	protected void SetUpWall()
	{
		wallCollider.BindTriggers (ballTag, OnEnterBallOnLine, OnExitLine);
	}

	public virtual void OnDestroy()
	{
		director.players.Remove (this);
		this.nextPlayer = null;
	}

	// We are the next player
	// What we will do is notify the director
	void OnEnterBallOnLine(Ball b)
	{
		// Only a ball arriving from behind, where the dot product is negative, counts as entering
		// the new line.
		if (GetDirectionOfEntry (b) < 0) {
			director.OnBallEnterNewLine ();
		}
	}

	void OnExitLine(Ball b)
	{
		director.OnBallExitLine ();
	}

	void OnCollideWithPerfect(Ball b)
	{
		hasBallInRange = true;

		// The perfect zone counts only while the player lacks the ball and the ball comes from
		// behind. Lobbed and grounded passes play the same animation, while other movement types
		// play none.
		if (hasBall == false)
		{
			if (GetDirectionOfEntry(b) < 0)
			{
                hasPerfect = true;

				if (b.ballGridMovement.type == BallMovementType.LOBBED || b.ballGridMovement.type == BallMovementType.LOBBED_PERFECT) {
					playerModelController.PlayAnimation ("receive_perfect_pass");
                }
				else if(b.ballGridMovement.type == BallMovementType.GROUNDED || b.ballGridMovement.type == BallMovementType.GROUNDED_PERFECT)
                {
					playerModelController.PlayAnimation ("receive_perfect_pass");

				}

                actions.OnEnterPerfect(b);
			}
		}
	}

	void OnExitPerfect(Ball b)
	{
        ResetFlags();
	}

	void OnCollideWithBody(Ball b)
	{
		hasBall = true;
		hasPerfect = false;

		// A ball from behind goes to PlayerActions, and a ball from the front is redirected only
		// with blur active. Either way the flags are reset and the double-tap hint is shown.
		if (GetDirectionOfEntry (b) < 0)
        {
			// Player Only action
			actions.OnEnterBody (b);

		}
		else if(hasBlur)
		{
			// The kick distance is the x gap alone. Ball at x 1 and player at x 4 on the same row
			// give 3 steps RIGHT.
			int steps = Mathf.Abs (this.movementController.gridPosition.x - b.movementController.gridPosition.x);
			GridDirection d = grid.GetDirection (b.movementController.gridPosition, this.movementController.gridPosition);

			b.KickBall (d, steps, BallMovementType.DRIBBLE);
		}

		actions.ResetFlags ();

		director.tutorialDirector.ShowDoubleTap ();
	}

	void OnExitBody(Ball b)
	{
        ResetFlags();
	}

    /// <summary>
    /// Gets the direction of entry.
    /// </summary>
    /// <returns>dot value</returns>
    /// <param name="b">Ball</param>
    float GetDirectionOfEntry (Ball b)
	{
		// A player at z 0 facing +z gets -1 for a ball at z -1 and 2 for a ball at z 2; callers
		// use only the sign.
		Vector3 d = (b.transform.position - this.transform.position);
		return Vector3.Dot (this.transform.forward, d);
	}

	public void ResetFlags()
	{
		hasPerfect = false;
		hasBall = false;
		hasBallInRange = false;
	}

	public virtual void SwitchStarPlayer()
	{
		movementController.IgnoreGridBounds (true);

		// This is integer division. With totalX 5 the split is 2, so column 3 runs 4 cells right
		// and column 2 runs 4 left, past the edge because bounds were lifted.
		if (this.movementController.gridPosition.x > grid.properties.totalX / 2)
		{
			movementController.Move (GridDirection.RIGHT, 4);
		} 
		else
		{
			movementController.Move (GridDirection.LEFT, 4);
		}
	}

	public void ActivateShield(bool activate = true)
	{
		hasShield = activate;
		// Turning the shield off removes its model at once, while turning it on only sets the flag
		// that AddShield checks.
		if(activate == false)
		{
			RemoveShield ();
		}
	}

	public void RemoveShield()
	{
		this.modelController.RemoveExtraItem (shieldObjectKey);
	}

	public void AddShield()
	{
		if (hasShield)
		{
			this.modelController.AddExtraItem (shieldObject, shieldObjectKey, new Vector3 (0, 0.7f,0));
		}
	}

	public void ActivateBounce(bool activate = true)
	{
	}

	public void ActivateFreeze(bool activate = true)
	{
	}

	public void ActivateBlur(bool activate = true)
	{
		hasBlur = activate;
	}

	/// <summary>
	/// Clears blur and shield, including the shield model, before swapping back to oldModel with
	/// the given texture set.
	/// </summary>
	public virtual void DeactivateBuffs(GameObject oldModel, TextureSet set)
	{
		ActivateBlur (false);
		ActivateShield (false);
		ActivateBounce (false);
		ActivateFreeze (false);
		modelController.SetNewModel (oldModel, set);
	}
}
