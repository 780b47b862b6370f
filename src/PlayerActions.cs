/*
 * Turns the player's swipes, taps and holds into football actions: sideways moves, ground passes,
 * lobs, their perfect variants, and goal shots when a goal lies within a pass's reach. Init
 * subscribes to PlayerInput's events. A swipe up or a double tap can kick at once. A swipe or
 * single tap made during the current player's perfect window only sets a flag, which OnEnterBody
 * later turns into a perfect pass. Each kick gives the ball an arrival callback that reports to
 * the PlayerDirector; ballReached, lastNoOfPlayers and isGoalKick remember the kick in flight so a
 * new kick can report the previous arrival first. Control then advances by the pass's player
 * count, and blaze, sound, the kick animation and achievement counters are updated along the way.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent (typeof(PlayerInput))]
public class PlayerActions : MonocleBehaviour {

	/// <summary>
	/// Pairs a ball movement type with how long the kick animation stays visible for it;
	/// SetKickAnimation looks entries up by type.
	/// </summary>
	[System.Serializable]
	public class KickAnimationProperties {
		public BallMovementType type;
		public float animationTime;
	}


	private AudioDirector audioDirector;

	public AudioClip swipeEffect;
	public AudioClip kickEffect;
	public AudioClip kickBlazeEffect;
	public AudioClip lobEffect;
	public AudioClip lobBlazeEffect;
	public AudioClip perfectPassEffect;
	public AudioClip perfectLobEffect;
	public AudioClip ballMisEffect;
	public AudioClip switchEffect;
	public AudioClip goalEffect;
	public AudioClip blurSwipeEffect;

	private GameDirector gameDirector;
	private PlayerDirector playerDirector;
	private AchievementsDirector achievementsDirector;
	private GridDirector grid;
	private Ball ball;
	private PlayerInput playerInput;

	/// <summary>
	/// Set after a first tap; a second tap while it is set triggers LobPass, and DoubleTapTimeOut
	/// clears it after timeForSecondTap seconds.
	/// </summary>
	private bool isFirstTap = false;


	/// <summary>
	/// Kept so a second tap can stop the pending double-tap timeout.
	/// </summary>
	private IEnumerator dbTimeCoroutine;
	/// <summary>
	/// Kept so each new kick cancels the previous hide timer; otherwise an older timer could hide
	/// the newly shown animation early.
	/// </summary>
	private IEnumerator hideKickCoroutine;

	/// <summary>
	/// Set by a swipe up or a tap during the current player's perfect window and read by
	/// OnEnterBody; within this class only ResetFlags clears them.
	/// </summary>
	private bool hasHitPerfectSwipe = false;
	private bool hasHitPerfectTap = false;
	public float timeForSecondTap = 0.5f;
	public float holdRepeat = 0.3f;

	public GameObject kickAnimationPrefab;
	public Vector3 kickAnimationOffset;
	public List<KickAnimationProperties> kickAnimationProperties;

	private GameObject kickAnimation;

	/// <summary>
	/// Blaze for passes that are not goal shots; goalBlazeValue is added by ScoreGoal instead.
	/// </summary>
	public float groundPassBlazeValue = 0.2f;
	public float perfectGroundPassBlazeValue = 0.3f;
	public float lobPassBlazeValue = 0.4f;
	public float perfectLobPassBlazeValue = 0.6f;
	public float goalBlazeValue = 1.0f;

	/// <summary>
	/// Line a goal shot was taken from, set to 1, 2 or 3 by the pass methods, passed to
	/// achievements by ScoreGoal, then reset to -1.
	/// </summary>
	[HideInInspector]
	public int goalLine = -1;

	bool holding = false;

	/// <summary>
	/// False while a kick's arrival callback is pending; LobPass and SinglePass use it to report an
	/// unreported earlier kick before starting a new one.
	/// </summary>
	private bool ballReached = true;
	/// <summary>
	/// Player count and goal flag of the kick in flight, stored so its arrival can be reported if
	/// another kick replaces it.
	/// </summary>
	private int lastNoOfPlayers = 0;
	private bool isGoalKick = false;
	/// <summary>
	/// Cleared by a non-perfect catch or a lob that falls short, set again by the next normal pass;
	/// the perfect passes do nothing while it is false.
	/// </summary>
	private bool canDoPerfect = true;

	/// <summary>
	/// Chain counts for achievements; a perfect pass of one kind resets the other count, and a
	/// non-perfect catch resets both.
	/// </summary>
	private int perfectLobPassCount = 0;
	private int perfectGroundPassCount = 0;

	/// <summary>
	/// Time.fixedTime of the last hold-driven move; starts at 0.
	/// </summary>
	private float holdTime = 0f;

	/// <summary>
	/// While set, a sideways move requests the grid's full width and plays the blur swipe sound.
	/// </summary>
	bool hasBlur = false;

	void Awake()
	{
		playerInput = GetComponent<PlayerInput> ();
	}

	Player currentPlayer
	{
		get{ return playerDirector.currentPlayer; }
	}

	int distanceZ
	{
		get { return playerDirector.distanceZ; }
	}

	public void GameStart()
	{
		playerInput.enabled = true;
	}

	public void GameOver()
	{
		playerInput.enabled = false;
	}

	/// <summary>
	/// Must run before any input: it caches the directors, initialises PlayerInput before
	/// subscribing to its events, and creates the kick animation.
	/// </summary>
	public void Init(PlayerDirector d, Ball b, GridDirector g)
	{
		gameDirector = d.gameDirector;
		audioDirector = this.gameDirector.mainDirector.audioDirector;
		achievementsDirector = this.gameDirector.mainDirector.achievementsDirector;
		playerDirector = d;
		ball = b;
		grid = g;
		playerInput.Init ();
		Reset ();
		playerInput.onSwipe += OnSwipe;
		playerInput.onTap += OnTap;
		playerInput.onHold += OnHold;

		// One inactive animation instance is created here and reused for every kick.
		GameObject animation = Instantiate<GameObject>(kickAnimationPrefab);
		animation.name = "KickAnimation";
		animation.transform.SetParent (this.transform);
		animation.SetActive (false);
		kickAnimation = animation;

		Initialize ();
	}



	/// <summary>
	/// Advances control count times; a count of zero or less does nothing.
	/// </summary>
	private void SetNextPlayers(int count = 1)
	{
		for (int a = count; a > 0; a--)
		{
			playerDirector.GiveControlToNextPlayer ();
		}
	}

	public void OnEnterPerfect (Ball b)
	{
	}

	/// <summary>
	/// Forwards an arrival and clears isGoalKick, so only a kick that sets it again counts as a
	/// goal kick.
	/// </summary>
	void OnBallReachDestination(int count, bool isGoal=false)
	{
		playerDirector.OnBallReachedDestination (count,isGoal);
		isGoalKick = false;
	}

	/// <summary>
	/// Runs when the ball reaches the current player: a pending perfect swipe or tap becomes a
	/// perfect pass; otherwise both chains end and a lobbed ball is lost to the side.
	/// </summary>
	public void OnEnterBody(Ball b)
	{
		if (hasHitPerfectSwipe) {
			PerfectSinglePass ();
			perfectLobPassCount = 0;
		} else if (hasHitPerfectTap) {
			PerfectLobPass ();
			perfectGroundPassCount = 0;
		} else {
			perfectLobPassCount = 0;
			perfectGroundPassCount = 0;

			if (IsLobbed ()) {
				// Random.Range with ints excludes the upper bound, so values 51 to 99 pick RIGHT
				// and the distance is 2 or 3 cells.
				GridDirection missedMovementDir = GridDirection.LEFT;
				float r = Random.Range (0, 100);
				if (r > 50.0f) {
					missedMovementDir = GridDirection.RIGHT;
				}
				int randomDistance = Random.Range (2, 4);
				GridPosition checkPos = grid.GetNextGridPosition (currentPlayer.movementController.gridPosition, missedMovementDir, randomDistance);
				// If the landing spot is on the left edge the ball goes right, and on the right
				// edge it goes left, keeping the same distance.
				GridEdge edge = grid.IsOnEdge (checkPos);
				GridDirection moveDir = missedMovementDir;
				switch (edge) {
				case GridEdge.LEFT:
					moveDir = GridDirection.RIGHT;
					break;
				case GridEdge.RIGHT:
					moveDir = GridDirection.LEFT;
					break;
				default:
					break;
				}

				OnBallReachDestination (lastNoOfPlayers);
				b.StopMovement (grid.GetNextGridPosition (currentPlayer.movementController.gridPosition, moveDir, randomDistance), BallMovementType.LOST_ON_LOB);
				ballReached = true;
				currentPlayer.hasBall = false;
				audioDirector.PlayAudio (ballMisEffect);
			}
			// Any catch without a perfect flag blocks perfect passes until the next normal pass.
			canDoPerfect = false;
		}

	}

	public void Reset()
	{
		lastNoOfPlayers = 0;
		isGoalKick = false;
		ballReached = true;
	}

	public void ResetFlags()
	{
		hasHitPerfectSwipe = false;
		hasHitPerfectTap = false;
	}

	// Send to next player
	void PerfectLobPass()
	{
		// Refused after a lob that fell short or was lost, or while canDoPerfect is false.
		if (ball.GetMovementType () == BallMovementType.LOB_MISS_MOVEFORWARD || !canDoPerfect || ball.GetMovementType() == BallMovementType.LOST_ON_LOB)
			return;
		int distance = this.distanceZ*2;
		BallMovementType movementType = BallMovementType.LOBBED_PERFECT;
		int noOfPlayers = 2;
		if (gameDirector.blazeMode) {
			distance = this.distanceZ * 3;
			noOfPlayers = 3;
			int goalInRange = playerDirector.IsGoalInRange (currentPlayer.movementController.gridPosition, distance);
			if (goalInRange > -1) {
				if (goalInRange > distance - distance/3) {
					distance += distanceZ;
					this.goalLine = 3;
				} else if (goalInRange > distance - 2 * distance / 3) {
					noOfPlayers = 2;
					this.goalLine = 2;
				} else {
					noOfPlayers = 1;
					distance -= distanceZ;
					this.goalLine = 1;
				}
				movementType = BallMovementType.GOAL_LOBBED;
				// Reports the previous kick's arrival before kicking, here without checking
				// ballReached.
				OnBallReachDestination (lastNoOfPlayers, isGoalKick);
				ballReached = false;
				ball.KickBall (GridDirection.UP, distance, movementType, () => {
					OnBallReachDestination (noOfPlayers, true);
					ballReached = true;
					return true;
				});
				isGoalKick = true;
				lastNoOfPlayers = noOfPlayers;
			} else {
				OnBallReachDestination (lastNoOfPlayers, isGoalKick);
				ballReached = false;
				ball.KickBall (GridDirection.UP, distance, movementType, () => {
					OnBallReachDestination (noOfPlayers);
					ballReached = true;	
					return true;
				});
				isGoalKick = false;
				lastNoOfPlayers = noOfPlayers;
				gameDirector.AddBlaze (perfectLobPassBlazeValue);
			}
		} else {
			int goalInRange = playerDirector.IsGoalInRange(currentPlayer.movementController.gridPosition, distance);
			if (goalInRange > -1)
			{
				if (goalInRange > distance - distance/2)
				{
					distance += distanceZ;
					this.goalLine = 2;
				} else{
					noOfPlayers = 1;
					this.goalLine = 1;
				}
				movementType = BallMovementType.GOAL_LOBBED;
				OnBallReachDestination (lastNoOfPlayers, isGoalKick);
				ballReached = false;
				ball.KickBall (GridDirection.UP, distance, movementType, () => {
					OnBallReachDestination (noOfPlayers, true);
					ballReached = true;
					return true;
				});
				isGoalKick = true;
				lastNoOfPlayers = noOfPlayers;
			} else {
				OnBallReachDestination (lastNoOfPlayers, isGoalKick);
				ballReached = false;
				// On arrival, if the receiver did not get the ball, ReceiveLobPass carries it one
				// player further; this callback and its twin in LobPass return false, all other
				// kick callbacks true.
				ball.KickBall (GridDirection.UP, distance, movementType, () => {
					OnBallReachDestination (noOfPlayers);
					if(!gameDirector.blazeMode && !hasHitPerfectSwipe && !hasHitPerfectTap){
						ReceiveLobPass ();
					}
					ballReached = true;	
					return false;
				});
				isGoalKick = false;
				lastNoOfPlayers = noOfPlayers;
				gameDirector.AddBlaze (perfectLobPassBlazeValue);
			}
		}
		audioDirector.PlayAudioKick (perfectLobEffect);
        currentPlayer.playerModelController.PlayAnimation("lob_pass");
		// Runs before SetNextPlayers so the animation appears at the kicker, not the receiver.
		SetKickAnimation (currentPlayer.transform, movementType);
		SetNextPlayers (noOfPlayers);
		perfectLobPassCount++;
		achievementsDirector.ChainedLobbedPass (perfectLobPassCount);
	}

	void PerfectSinglePass()
	{
		if (ball.GetMovementType () == BallMovementType.LOB_MISS_MOVEFORWARD || !canDoPerfect || ball.GetMovementType() == BallMovementType.LOST_ON_LOB)
			return;
		int distance = this.distanceZ;
		int noOfPlayers = 1;
		BallMovementType moveType = BallMovementType.GROUNDED_PERFECT;
		if (gameDirector.blazeMode) {
			distance += this.distanceZ;
			noOfPlayers = 2;
		}
		audioDirector.PlayAudioKick (perfectPassEffect);
		int goalInRange = playerDirector.IsGoalInRange(currentPlayer.movementController.gridPosition, distance);

		if (goalInRange > -1)
		{
			if (goalInRange > distance - distance/2) {
				distance += distanceZ;
				this.goalLine = 2;
			}
			else {
				noOfPlayers = 1;
				this.goalLine  = 1;
			}
			moveType = BallMovementType.GOAL_GROUNDED;
		}
		else{
			gameDirector.AddBlaze (perfectGroundPassBlazeValue);
		}
		string perfectGroundKick = "ground_kick_left";
		// The kick animation side follows the ball's offset: right when the ball sits right of the
		// player.
		if(playerDirector.ballOffset.x >0)
		{
			perfectGroundKick = "ground_kick_right";
		}
		currentPlayer.playerModelController.PlayAnimation(perfectGroundKick);
		OnBallReachDestination (lastNoOfPlayers, isGoalKick);
		ballReached = false;
		ball.KickBall (GridDirection.UP, distance, moveType, () => 
		{ 
			OnBallReachDestination (noOfPlayers, moveType==BallMovementType.GOAL_GROUNDED);
		    ballReached = true;
			return true;
		});
		// Stored after KickBall so the next kick can report this one if its callback has not yet
		// run.
		isGoalKick = (moveType == BallMovementType.GOAL_GROUNDED)? true:false;
		lastNoOfPlayers = noOfPlayers;
		SetKickAnimation (currentPlayer.transform, moveType);
		SetNextPlayers (noOfPlayers);
		perfectGroundPassCount++;
		achievementsDirector.ChainedGroundPass (perfectGroundPassCount);
	}


	void LobPass()
	{
		// Only lobs the tutorial allows go ahead.
		if (!playerDirector.tutorialDirector.CanLob ())
			return;
		
		canDoPerfect = true;
		BallMovementType movement = BallMovementType.LOBBED;
		int distance = distanceZ*2;
		int noOfPlayers = 2;
		// A pending perfect tap suppresses the normal lob; OnEnterBody performs the perfect lob
		// instead.
		if (!hasHitPerfectTap) {
			if (gameDirector.blazeMode) {
				distance = this.distanceZ * 3;
				noOfPlayers = 3;
				// Goal ranges split as in PerfectLobPass: with distanceZ 4 the cut points are 8
				// and 4.
				int goalInRange = playerDirector.IsGoalInRange (currentPlayer.movementController.gridPosition, distance);
				if (goalInRange > -1) {
          if(goalInRange > distance - distance/3) {
            distance += distanceZ;
            this.goalLine = 3;
          } else if(goalInRange > distance - 2 * distance / 3) {
            noOfPlayers = 2;
            this.goalLine = 2;
          } else {
            noOfPlayers = 1;
						this.goalLine = 1;
						distance -= distanceZ;
          }
					movement = BallMovementType.GOAL_LOBBED;
					// The previous kick is reported only if its own callback has not done so.
					if (!ballReached) {
						OnBallReachDestination (lastNoOfPlayers, isGoalKick);
					}
					ballReached = false;
					ball.KickBall (GridDirection.UP, distance, movement, () => {
						OnBallReachDestination (noOfPlayers, true);
						ballReached = true;
						return true;
					});
					isGoalKick = true;
					lastNoOfPlayers = noOfPlayers;
				} else {
					if (!ballReached) {
						OnBallReachDestination (lastNoOfPlayers, isGoalKick);
					}
					ballReached = false;
					ball.KickBall (GridDirection.UP, distance, movement, () => {
						OnBallReachDestination (noOfPlayers);
						ballReached = true;
						return true;
					});
					isGoalKick = false;
					lastNoOfPlayers = noOfPlayers;
					gameDirector.AddBlaze (lobPassBlazeValue);
				}
				audioDirector.PlayAudioKick (lobBlazeEffect);
			}
			else {
				int goalInRange = playerDirector.IsGoalInRange (currentPlayer.movementController.gridPosition, distance);
				if (goalInRange > -1) {
					if(goalInRange > distance - distance/2)
					{
						distance+=distanceZ;
						this.goalLine = 2;
					}
					else {
						this.goalLine = 1;
						noOfPlayers = 1;
					}
					movement = BallMovementType.GOAL_LOBBED;
					if (!ballReached) {
						OnBallReachDestination (lastNoOfPlayers, isGoalKick);
					}
					ballReached = false;
					ball.KickBall (GridDirection.UP, distance, movement, () => {
						OnBallReachDestination (noOfPlayers, true);
						ballReached = true;
						return true;
					});
					isGoalKick = true;
					lastNoOfPlayers = noOfPlayers;
				} else {
					if(!ballReached)
					{
						OnBallReachDestination (lastNoOfPlayers, isGoalKick);
					}
					ballReached = false;
					ball.KickBall (GridDirection.UP, distance, movement, () => {
						OnBallReachDestination (noOfPlayers);
						if(!gameDirector.blazeMode && !hasHitPerfectSwipe && !hasHitPerfectTap){
							ReceiveLobPass ();
						}
						ballReached = true;
						return false;									
					});
					isGoalKick = false;
					lastNoOfPlayers = noOfPlayers;
					gameDirector.AddBlaze (lobPassBlazeValue);
				}
				audioDirector.PlayAudioKick (lobEffect);
			}
            currentPlayer.playerModelController.PlayAnimation("lob_pass");
			SetKickAnimation (currentPlayer.transform, movement);
			SetNextPlayers (noOfPlayers);
		}
	}

	/// <summary>
	/// If the receiver lacks the ball and it was neither lost nor perfectly passed, the ball rolls
	/// one distanceZ further, control moves one player and perfect passes are blocked.
	/// </summary>
	void ReceiveLobPass()
	{
		if (!currentPlayer.hasBall && ball.GetMovementType()!=BallMovementType.LOST_ON_LOB && ball.GetMovementType() != BallMovementType.GROUNDED_PERFECT) {
			ball.SetOffsetX (0);
			ballReached = false;
			ball.KickBall(GridDirection.UP, distanceZ,  BallMovementType.LOB_MISS_MOVEFORWARD, () => {
				OnBallReachDestination(1);
				ballReached = true;
				return true;
			});
			isGoalKick = false;
			lastNoOfPlayers = 1;
			SetNextPlayers(1);
			canDoPerfect = false;
		}
	}

	/// <summary>
	/// Ground pass one player ahead, or two in blaze mode; a goal within reach turns it into a goal
	/// shot.
	/// </summary>
	void SinglePass()
	{
		int distance = distanceZ;
		canDoPerfect = true;
		BallMovementType movement = BallMovementType.GROUNDED;
		int noOfPlayers = 1;
		if (gameDirector.blazeMode) {
			distance += distanceZ;
			noOfPlayers = 2;
			audioDirector.PlayAudioKick (kickBlazeEffect);
		} else {
			audioDirector.PlayAudioKick (kickEffect);
		}
		int goalInRange = playerDirector.IsGoalInRange(currentPlayer.movementController.gridPosition, distance);
		if (goalInRange > -1)
		{
			if (goalInRange > distance - distance/2) {
				distance += distanceZ;
				this.goalLine = 2;
			}
			else {
				noOfPlayers = 1;
				this.goalLine = 1;
			}
			movement = BallMovementType.GOAL_GROUNDED;
		}
		else{
			gameDirector.AddBlaze (groundPassBlazeValue);
		}		
		string groundKick = "ground_kick_left";
		if(playerDirector.ballOffset.x >0)
		{
			groundKick = "ground_kick_right";
		}
        currentPlayer.playerModelController.PlayAnimation(groundKick);
		SetKickAnimation(currentPlayer.transform, movement);
		if(!ballReached)
		{
			OnBallReachDestination (lastNoOfPlayers, isGoalKick);
		}
		ballReached = false;
		ball.KickBall (GridDirection.UP, distance, movement, () => { 
				OnBallReachDestination (noOfPlayers, (movement == BallMovementType.GOAL_GROUNDED) ? true : false);
			ballReached = true;
			return true;
		});
		isGoalKick = (movement == BallMovementType.GOAL_GROUNDED) ? true : false;
		lastNoOfPlayers = noOfPlayers;
		SetNextPlayers (noOfPlayers);
	}

	/// <summary>
	/// Reports the line stored by the last goal shot, then clears it to -1.
	/// </summary>
	public void ScoreGoal()
	{
		gameDirector.AddBlaze (goalBlazeValue);
		achievementsDirector.ScoreGoal ();
		achievementsDirector.HitGoalFromLine (goalLine);
		goalLine = -1;
	}

	private void SetKickAnimation(Transform t, BallMovementType type)
	{
		kickAnimation.transform.position = this.currentPlayer.transform.position + kickAnimationOffset;
		kickAnimation.SetActive (true);
		// kickAnimationProperties needs an entry for every type kicked with; List.Find returns
		// null for a missing type, and reading animationTime then throws.
		KickAnimationProperties kickAnimationProperty = kickAnimationProperties.Find (x => x.type == type);
		if (hideKickCoroutine != null)
			StopCoroutine (hideKickCoroutine);
		hideKickCoroutine = HideKickAnimation (kickAnimationProperty.animationTime);
		StartCoroutine (hideKickCoroutine);
	}

	IEnumerator HideKickAnimation(float time)
	{
		yield return new WaitForSeconds (time);
		kickAnimation.SetActive (false);
	}


	void HitPerfectTap()
	{
		hasHitPerfectTap = true;
	}

	void HitPerfectSwipe()
	{
		hasHitPerfectSwipe = true;
	}

	void MoveLeftRight(GridDirection d, int steps)
	{
		GridEdge checkAtEdge = grid.IsOnEdge (currentPlayer.movementController.gridPosition);
		bool doSwitch = false;
		// Pushing outward from an edge column is a switch request.
		if ((checkAtEdge == GridEdge.LEFT && d == GridDirection.LEFT) || (checkAtEdge == GridEdge.RIGHT && d == GridDirection.RIGHT)) {
			doSwitch = true;
		}

		// With a star player available, the push swaps in that player instead of moving.
		if (doSwitch && playerDirector.HasStarPlayer ()) {
			playerDirector.SwitchWithStarPlayer ();
			audioDirector.PlayAudio (switchEffect);
		} else {
			if (hasBlur) {
				steps = grid.properties.totalX;
			}
			currentPlayer.movementController.Move (d, steps);
			// A held ball not in flight follows the player, offset 0.2 to the side opposite the
			// move.
			if (currentPlayer.hasBall && !ball.movementController.isMoving) {
				if (d == GridDirection.LEFT) {
					ball.SetOffsetX (0.2f);
				} else {
					ball.SetOffsetX (-0.2f);
				}
				ball.StopMovement (currentPlayer.movementController.gridPosition, BallMovementType.DRIBBLE);
			}
		}

		// Outward pushes at an edge play no swipe sound, whether or not a switch happened.
		if ((checkAtEdge == GridEdge.LEFT && d == GridDirection.LEFT) || (checkAtEdge == GridEdge.RIGHT && d == GridDirection.RIGHT)) {
		} else {
			if (hasBlur) {
				audioDirector.PlayAudio (blurSwipeEffect);
			} else {
				audioDirector.PlayAudio (swipeEffect);
			}
		}
	}

	void OnSwipeUp()
	{
		// A perfect window defers the pass to OnEnterBody; otherwise only a player holding the
		// ball passes at once.
		if (currentPlayer.hasBallInRange) {
			if (currentPlayer.hasPerfect) {
				HitPerfectSwipe ();
			} else if (currentPlayer.hasBall) {
				SinglePass ();
			}
		}
	}

	void OnSwipeLeft()
	{
		MoveLeftRight (GridDirection.LEFT, 1);
	}

	void OnSwipeRight()
	{
		playerDirector.tutorialDirector.OnSwipeRight ();
		MoveLeftRight (GridDirection.RIGHT, 1);
	}

	public void OnSwipe(InputEvent e)
	{
		switch(e.direction)
		{
		case SwipeDirection.UP:
			OnSwipeUp ();
			break;
		case SwipeDirection.LEFT:
			OnSwipeLeft ();
			break;
		case SwipeDirection.RIGHT:
			OnSwipeRight ();
			break;
		}
	}


	/// <summary>
	/// A second tap within timeForSecondTap lobs even during a perfect window; a first tap during a
	/// perfect window marks a perfect tap instead of starting the timer.
	/// </summary>
	public void OnTap(InputEvent e)
	{
		if (!currentPlayer.hasBallInRange)
			return;
		if (isFirstTap) {
			if (dbTimeCoroutine != null)
				StopCoroutine (dbTimeCoroutine);
			isFirstTap = false;
			LobPass ();
		} else {
			if (currentPlayer.hasPerfect) {
				HitPerfectTap ();
			} else {
				isFirstTap = true;
				dbTimeCoroutine = DoubleTapTimeOut ();
				StartCoroutine (dbTimeCoroutine);	
			}
		}
	}

	public void OnHold(InputEvent e)
	{
		// Moves at most once per holdRepeat seconds; since holdTime starts at 0, holds before
		// fixedTime passes holdRepeat do nothing.
		if (Time.fixedTime - holdTime > holdRepeat) {
			// Every direction other than LEFT moves right.
			GridDirection moveDir = (e.direction == SwipeDirection.LEFT) ? GridDirection.LEFT : GridDirection.RIGHT;
			MoveLeftRight (moveDir,1);
			holdTime = Time.fixedTime;
		}
	}

	IEnumerator DoubleTapTimeOut()
	{
		yield return new WaitForSeconds (timeForSecondTap);
		isFirstTap = false;
	}

	/// <summary>
	/// LOB_MISS_MOVEFORWARD and LOST_ON_LOB do not count as lobbed.
	/// </summary>
	bool IsLobbed()
	{
		BallMovementType type = ball.GetMovementType ();
		if (type == BallMovementType.LOBBED || type == BallMovementType.LOBBED_PERFECT || type == BallMovementType.GOAL_LOBBED)
			return true;
		return false;
	}

	public void ActivateBlur(bool activate=true)
	{
		this.hasBlur = activate;
	}

	public void DeactivateBuffs()
	{
		ActivateBlur (false);
	}
}
