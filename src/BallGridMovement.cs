/*
 * Moves the ball between grid points with DOTween, choosing speed, arc and spin from the current
 * BallMovementType. MoveTo kills any running sequence and builds a new one. The horizontal move is
 * inserted at time zero, and per-type vertical hops and rotations run alongside it. On completion
 * it clears isMoving and drops the callback if the callback returns true. SetBlazeMode raises
 * every speed by blazeModeMultiplier and swaps the trail and a looping model pulse. Init must run
 * before MoveTo, because MoveTo fetches the model transform from ballModel.
 */
using UnityEngine;
using DG.Tweening;

public class BallGridMovement:ActorGridMovement
{
	/// <summary>
	/// Shift added to the grid target in MoveTo. Only x and z are used; height comes from the grid
	/// point's base height.
	/// </summary>
	GridPoint offset;
	private BallMovementType _type;
	/// <summary>
	/// Duration of the latest move, recomputed by MoveTo as distance divided by the type's
	/// effective speed.
	/// </summary>
	public new float time = 1f;
	[HideInInspector]
	public new BallMovementType type
	{
		get{
			return _type;
		}
		// Listeners fire only when one is registered and the value actually changes, so assigning
		// the same type is silent.
		set
		{
			if(typeChangeCallback != null && _type != value)
			{
				_type = value;
				typeChangeCallback(_type);
			}
			_type = value;
		}
	}
	
	Transform modelTransform;
	AudioStates audioState;

	public float overallMultiplier;
	public float lobSpeed;
	public float dribbleSpeed;
	public float passSpeed;
	public float extraPerfectPassSpeed;
	public float extraPerfectLobSpeed;
	public float groundedGoalSpeed;
	public float lobbedGoalSpeed;
	public float lobMissSpeed;
	public float lobHeight;
	public float groundGoalHeight;
	public float lobGoalHeight;
	public float lobMissHeight;
	public float blazeModeIncrease;
	public float parachuteModeLobSpeed;
	public float blazeModeBallSize;

	public TrailRenderer ballTrail;
	public Material normalTrail;
	public Material blazeTrail;
	public Material perfectTrail;
	public GameObject blazeModeParticlePrefab;
	GameObject blazeModeParticle;


	/// <summary>
	/// Zero outside blaze mode and blazeModeIncrease inside it. Most speeds scale by (1 + this), so
	/// an increase of 0.5 turns a lob speed of 10 into 15.
	/// </summary>
	float blazeModeMultiplier;
	bool isInBlaze;
	float ballDelay;
	Sequence blazeModeAnim;
	BallModel ballModel;
	/// <summary>
	/// When set, LOBBED, LOBBED_PERFECT and ENEMY_KICK use parachuteModeLobSpeed in place of their
	/// usual lob speed, not added to it.
	/// </summary>
	bool hasParachute;

    event OnTypeChange typeChangeCallback;
    
	private void Awake()
	{
		type = BallMovementType.GROUNDED;
		offset = new GridPoint(0,0,0);
		audioState = AudioStates.BLAZE_METER_ADD_UP;
	}

	public void Init(Ball b, GameDirector gd)
	{
		ballModel = b.ballModel;
		isInBlaze = false;
		ballDelay = 0f;
	}

	public void AddOnTypeChangeCallback(OnTypeChange t)
	{
		typeChangeCallback += t;
	}

	public void RemoveOnTypeChangeCallback(OnTypeChange t)
	{
		typeChangeCallback -= t;
	}

	public void SetMovementType(BallMovementType t)
	{
		type = t;
	}

	/// <summary>
	/// Enabling sets the multiplier and flag, then starts the pulse. Disabling stops the pulse,
	/// particle and trail first, then zeroes the multiplier. A move already running keeps the
	/// duration it was built with.
	/// </summary>
	public void SetBlazeMode(bool b)
	{
		if(b)
		{
		    blazeModeMultiplier = blazeModeIncrease;
		    isInBlaze = true;
			BlazeModeAnimation(b);
		}
		else
		{
			BlazeModeAnimation(b);
		    isInBlaze = false;
		    blazeModeMultiplier = 0f;
		}
	}

	public void SetOffset(GridPoint p)
	{
		offset = p;
	}

	/// <summary>
	/// Changes only x and keeps z; it takes effect at the next MoveTo.
	/// </summary>
	public void SetOffsetX(float x)
	{
		offset.x = x;
	}

	public void ActivateParachute(bool activate = true)
	{
		hasParachute = activate;
	}

	/// <summary>
	/// modelTransform is assigned only inside MoveTo, so this expects at least one move to have
	/// been started.
	/// </summary>
	public void ResetModel()
	{
		actorTransform.localEulerAngles = Vector3.zero;
		modelTransform.localEulerAngles = Vector3.zero;
	}

	public override void MoveTo()
	{	
		// Killing the old sequence stops a half-finished arc or spin. For lob types it also fires
		// their OnKill, which removes the balloon.
		if(currentTween != null)
			currentTween.Kill();

		if(modelTransform == null)
			modelTransform = ballModel.currentModel.transform;
		GridPoint p = gridPoint;
		
		isMoving = true;
		// The target height is the grid base height; any arc comes from separate DOMoveY tweens
		// layered on top.
		Vector3 targetPosition = new Vector3(p.x + offset.x,p.y_base,p.z + offset.z);
		float distanceBetween = Vector3.Distance(transform.position,targetPosition);
		Ease ease = Ease.Linear;
		currentTween = DOTween.Sequence();
		switch(type)
		{
			case BallMovementType.GROUNDED:
				ballDelay = 0f/60f; 
				// Example: distance 6, passSpeed 10, no blaze and overallMultiplier 1.2 gives time
				// = 6 / (10 × 1.2) = 0.5 s. A negative offset.x spins the model +720° about y,
				// otherwise -720°.
				time = distanceBetween / ((passSpeed + passSpeed * blazeModeMultiplier) * overallMultiplier);
				if(offset.x < 0f)
					currentTween.Append(modelTransform.DOLocalRotate(new Vector3(0,720f,0),time,RotateMode.WorldAxisAdd).SetDelay(ballDelay));
				else
					currentTween.Append(modelTransform.DOLocalRotate(new Vector3(0,-720f,0),time,RotateMode.WorldAxisAdd).SetDelay(ballDelay));
				break;
			case BallMovementType.GOAL_GROUNDED:
				time = distanceBetween / ((groundedGoalSpeed + groundedGoalSpeed * blazeModeMultiplier) * overallMultiplier);
				// Rising for half the time with OutQuad and falling with InQuad gives a symmetric
				// arc that peaks at groundGoalHeight mid-flight.
				currentTween.Append(actorTransform.DOMoveY(groundGoalHeight,time / 2f).SetEase(Ease.OutQuad));
				currentTween.Append(actorTransform.DOMoveY(0,time / 2f).SetEase(Ease.InQuad));
				ballDelay = 0f/60f; 
				break;
			case BallMovementType.LOBBED_PERFECT:
				float lobSpeed_perfect = lobSpeed + extraPerfectLobSpeed;
				if(hasParachute)
					lobSpeed_perfect = parachuteModeLobSpeed;
				time = distanceBetween / (lobSpeed_perfect * (1f + blazeModeMultiplier) * overallMultiplier);
				currentTween.Append(actorTransform.DOMoveY(lobHeight,time / 2f).SetEase(Ease.OutQuad));
				currentTween.Append(actorTransform.DOMoveY(0,time / 2f).SetEase(Ease.InQuad));
				// The balloon is removed at the end of the flight and also when the sequence is
				// killed, so an interrupted lob drops it too.
				currentTween.AppendCallback(()=>{
					ballModel.RemoveBalloon();
				});
				currentTween.OnKill(()=>{
					ballModel.RemoveBalloon();
				});
				ballDelay = 0f/60f; 
				// BallModel shows the balloon only while its parachute flag is on.
				ballModel.AddBalloon();
				if(!isInBlaze)
					ballTrail.material = perfectTrail;				
				break;
			case BallMovementType.ENEMY_KICK:
				float lobSpeed_kick = lobSpeed;
				if(hasParachute)
					lobSpeed_kick = parachuteModeLobSpeed;
				time = distanceBetween / (lobSpeed_kick * (1f + blazeModeMultiplier) * overallMultiplier);
				currentTween.Append(actorTransform.DOMoveY(lobHeight,time / 2f).SetEase(Ease.OutQuad));
				currentTween.Append(actorTransform.DOMoveY(0,time / 2f).SetEase(Ease.InQuad));
				// Inserted at zero, this one full turn about x spans the whole flight in parallel
				// with both vertical halves.
				currentTween.Insert(0, modelTransform.DOLocalRotate(new Vector3(360f, 0, 0), time, RotateMode.WorldAxisAdd));
				audioState = AudioStates.LOBBED_PASS;
				ballDelay = 0f/60f; 
				break;
			case BallMovementType.LOBBED:
				float lobSpeed_lob = lobSpeed;
				if(hasParachute)
					lobSpeed_lob = parachuteModeLobSpeed;
				time = distanceBetween / (lobSpeed_lob * (1f + blazeModeMultiplier) * overallMultiplier);
				currentTween.Append(actorTransform.DOMoveY(lobHeight,time / 2f).SetEase(Ease.OutQuad));
				currentTween.Append(actorTransform.DOMoveY(0,time / 2f).SetEase(Ease.InQuad));
				currentTween.Insert(0, modelTransform.DOLocalRotate(new Vector3(360f, 0, 0), time, RotateMode.WorldAxisAdd));
				currentTween.AppendCallback(()=>{
					ballModel.RemoveBalloon();
				});
				currentTween.OnKill(()=>{
					ballModel.RemoveBalloon();
				});
				ballModel.AddBalloon();
				ballDelay = 0f/60f; 
				break;
			case BallMovementType.GOAL_LOBBED:
				time = distanceBetween / (lobbedGoalSpeed * (1f + blazeModeMultiplier) * overallMultiplier);
				currentTween.Append(actorTransform.DOMoveY(lobGoalHeight,time/2f).SetEase(Ease.OutQuad));
				currentTween.Append(actorTransform.DOMoveY(0,time/2f).SetEase(Ease.InQuad));
				ballDelay = 0f/60f; 
				break;
			case BallMovementType.DRIBBLE:
				// DRIBBLE and LOST_ON_LOB ignore overallMultiplier; only blaze scales them.
				// DRIBBLE adds no vertical or spin tween.
				time = distanceBetween / (dribbleSpeed * (1f + blazeModeMultiplier));
				audioState = AudioStates.BLAZE_METER_ADD_UP;
				ballDelay = 0f/60f; 
				break;
			case BallMovementType.LOST_ON_LOB:
				time = distanceBetween / (dribbleSpeed * (1f + blazeModeMultiplier));
				// The ball drops to the ground over the whole move with a bounce ease.
				currentTween.Append(actorTransform.DOMoveY(0,time).SetEase(Ease.OutBounce));
				currentTween.Insert(0, modelTransform.DOLocalRotate(new Vector3(360f, 0, 0), time, RotateMode.WorldAxisAdd));
				ballDelay = 0f/60f; 
				break;
			case BallMovementType.GROUNDED_PERFECT:
				time = distanceBetween / ((passSpeed + extraPerfectPassSpeed) * (1f + blazeModeMultiplier) * overallMultiplier);
				audioState = AudioStates.PERFECT_GROUNDED_PASS;
				ballDelay = 0f/60f; 
				if(!isInBlaze)
					ballTrail.material = perfectTrail;
				break;
			case BallMovementType.LOB_MISS_MOVEFORWARD:
				time = distanceBetween / (lobMissSpeed * (1f + blazeModeMultiplier) * overallMultiplier);
				// The rise takes a fifth of the time and the bouncing fall four fifths: with time
				// 1 s, that is 0.2 s up and 0.8 s down.
				currentTween.Append(actorTransform.DOMoveY(lobMissHeight, time / 5f).SetEase(Ease.OutQuad));
				currentTween.Append(actorTransform.DOMoveY(0,4f * time / 5f).SetEase(Ease.OutBounce));
				currentTween.Insert(0, modelTransform.DOLocalRotate(new Vector3(360f, 0, 0), time, RotateMode.WorldAxisAdd));
				ballDelay = 0f/60f; 
				break;
		}

		// Perfect types keep the trail set above, and blaze keeps its own trail; every other case
		// reverts to normalTrail.
		if(!isInBlaze && type != BallMovementType.GROUNDED_PERFECT && type != BallMovementType.LOBBED_PERFECT)
			ballTrail.material = normalTrail;		

		// Inserted at zero with the same duration, the horizontal move runs alongside every
		// per-type tween.
		currentTween.Insert(0,actorTransform.DOMove(targetPosition,time,false).SetDelay(ballDelay).SetEase(ease));
		// A callback that returns true is finished and is cleared; one that returns false stays
		// for the next completed move.
		currentTween.OnComplete(delegate
		{
			isMoving = false;
			if(cb != null && cb())
			{
				cb = null;
			}
		});
	}

	/// <summary>
	/// Kill stops the sequence without running its OnComplete, so the previous callback is replaced
	/// rather than invoked. A changed type still notifies listeners through the setter.
	/// </summary>
	public void StopMovement(GridPosition p,BallMovementType t = BallMovementType.DRIBBLE, MovementCallback c = null)
	{
		if(currentTween != null)
			currentTween.Kill();
		
		type = t;
		gridPosition = p;
		
		if(c != null)
			cb = c;
		else
			cb = null;
	}

	/// <summary>
	/// Enabling spawns a particle parented to the ball and an endless pulse: 0.1 s up to
	/// blazeModeBallSize, then 0.1 s back to 1. Disabling destroys that particle, restores the
	/// trail widths and eases the model back to scale 1.
	/// </summary>
	void BlazeModeAnimation(bool t)
	{
		if(blazeModeAnim != null)
			blazeModeAnim.Kill();
		if(t)
		{	
			blazeModeParticle = Instantiate(blazeModeParticlePrefab);
			blazeModeParticle.transform.parent = transform;
			blazeModeParticle.transform.localPosition = Vector3.zero;
		    ballTrail.material = blazeTrail;
		    ballTrail.startWidth = 0.15F;
    		ballTrail.endWidth = 0.015F;
			

			blazeModeAnim = DOTween.Sequence();
			blazeModeAnim.Append(modelTransform.DOScale(new Vector3(blazeModeBallSize,blazeModeBallSize,blazeModeBallSize),0.1f));
			blazeModeAnim.Append(modelTransform.DOScale(new Vector3(1f,1f,1f),0.1f));
			blazeModeAnim.SetLoops(-1);
		}
		else
		{
			blazeModeAnim.Kill();
			Destroy(blazeModeParticle);
			ballTrail.material = normalTrail;
		    ballTrail.startWidth = 0.1F;
    		ballTrail.endWidth = 0.01F;
			modelTransform.DOScale(new Vector3(1f,1f,1f),0.1f);
		}
	}
}
