/*
 * Steers the camera toward a point between the ball and the current player, and slows game time
 * when a goal kick starts. Init wires the directors, subscribes to ball type changes and pause
 * events, and starts a loop that refreshes units, coins and environment around the camera every
 * four seconds. LateUpdate runs FollowBall only after StartTracking and base initialization.
 * CameraOnKick tweens the offset, rotation multiplier and Time.timeScale, and ResetCamera tweens
 * them back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class CameraDirector:MonocleBehaviour
{
	private Vector3 velocity = Vector3.zero;
	public float smoothTime = 0.3f;
	public float rotationTime = 0.2f;
	[HideInInspector]
	public List<Camera> cameras;
	[HideInInspector]
	public Camera getCam;
	public List<GameObject> cameraObjects;

	Transform ball;
	PlayerDirector playerDirector;
	EnemyDirector enemyDirector;
	GameDirector gameDirector;
	CoinsDirector coinDirector;
	EnvironmentDirector environDirector;

	public Vector3 offset;
	public float boundingZ;
	public float boundingX;
	public float threshold;
	public float rotationMultiplier;
	bool isFollowingX;
	bool isFollowingZ;

	Vector3 oldBallPosition;
	Vector3 oldPlayerPosition;
	Vector3 oldTargetPosition;

	public Vector3 goalCameraOffset;
	Vector3 oldOffset;


	int counter = 1;

	bool isSlowingDown;
	Tween timeTween;

    Vector3 currentPlayerPosition {
        get{
        	return playerDirector.currentPlayer.transform.position;
        }
    }

	void Awake()
	{
		
	}

	public void Init(Transform b, PlayerDirector p, EnemyDirector e, GameDirector g)
	{
	    ball = b;
	    playerDirector = p;
	    enemyDirector = e;
	    gameDirector = g;
        coinDirector = gameDirector.coinsDirector;
        environDirector = gameDirector.environmentDirector;
        
	    oldBallPosition = Vector3.zero;
	    oldPlayerPosition = Vector3.zero;

        ball.GetComponent<BallGridMovement>().AddOnTypeChangeCallback(OnBallTypeChange);
        isSlowingDown = false;
        shouldTrack = false;

        Initialize();

        counter = 1;
		StartCoroutine(UpdateUnits());

		// Starts at normal speed and matches the physics step to it.
		Time.timeScale = 1f;
		SetFixedDeltaTime();

		gameDirector.onPause += PauseTimeScale;
		gameDirector.onPlay += UnPauseTimeScale;
	}

	bool shouldTrack;

	public void StartTracking()
	{
		shouldTrack = true;
	}

	void OnBallTypeChange(BallMovementType t)
	{
		if(t == BallMovementType.GOAL_GROUNDED || t == BallMovementType.GOAL_LOBBED)
			CameraOnKick();
	}

	IEnumerator UpdateUnits()
	{
		while(true)
		{
	        // Each pass refreshes everything around the camera, unloads unused assets two seconds
	        // later, then waits two more seconds.
	        enemyDirector.UpdateUnits(transform.position);
	        playerDirector.UpdateUnits(transform.position);
	        coinDirector.UpdateCoins(transform.position);
	        environDirector.UpdateEnvironment(transform.position);

			yield return new WaitForSeconds(2f);
			Resources.UnloadUnusedAssets();
			yield return new WaitForSeconds(2f);
		}
	}

	bool isShowingKickTransition;

	void LateUpdate()
	{
		if(initialized && shouldTrack)
		{
			FollowBall();
		}
	}

	void FollowBall()
	{
		Vector3 ballPosition = ball.TransformPoint(offset);
		// Returns early when the ball and player are unchanged and the camera sits at the last
		// computed target.
		if(oldBallPosition == ball.transform.position && oldPlayerPosition == currentPlayerPosition && oldTargetPosition == transform.position)
			return;
		// Aims at the x midpoint of ball and player, except during a kick slowdown, when only the
		// ball counts.
		float average_x = (ballPosition.x + currentPlayerPosition.x) / 2f;
		if(isSlowingDown)
			average_x = ballPosition.x;
		
		float gapX = Mathf.Abs(ballPosition.x - currentPlayerPosition.x);
		// Example: ball x = 5 and player x = 1 give a gap of 4, so the target is x = 3 and its z
		// is pulled back by 1.
		if(gapX > 3)
			ballPosition = new Vector3(average_x, ballPosition.y, ballPosition.z - 1f);
		else
			ballPosition = new Vector3(average_x, ballPosition.y, ballPosition.z);
			
		float distance_x = Mathf.Abs(ballPosition.x - transform.position.x);
		float distance_z = Mathf.Abs(ballPosition.z - transform.position.z);
		
		// Following starts once the gap passes boundingX and stops only below threshold; between
		// the two the last state holds, so the camera does not toggle near the edge.
		if(distance_x > boundingX)
		{
			isFollowingX = true;
		}
		else if(distance_x < threshold)
		{
			isFollowingX = false;
		}

		if(distance_z > boundingZ)
		{
			isFollowingZ = true;
		}
		else if(distance_z < threshold)
		{
			isFollowingZ = false;
		}

		// Axes not being followed keep the camera's current coordinate, and the height is always
		// offset.y.
		ballPosition = new Vector3(isFollowingX ? ballPosition.x : transform.position.x, offset.y, isFollowingZ ? ballPosition.z : transform.position.z);

		// Yaw follows camera x: at x = 2 with rotationMultiplier 5, the camera turns to -10°.
		Quaternion newRotation = Quaternion.Euler(transform.eulerAngles.x, -transform.position.x * rotationMultiplier, transform.eulerAngles.z);
		transform.rotation = newRotation;
		// Unscaled delta time keeps the damping at real speed while Time.timeScale is lowered.
		transform.position = Vector3.SmoothDamp(transform.position, ballPosition, ref velocity, smoothTime, Mathf.Infinity, Time.unscaledDeltaTime);
		oldBallPosition = ball.transform.position;
		oldPlayerPosition = currentPlayerPosition;
		oldTargetPosition = ballPosition;
	}

	public void CameraOnKick()
	{
		// In the tutorial, no kick effect plays while the player stands within 2 columns of the
		// grid's middle.
		if(gameDirector.isTutorial && Mathf.Abs(gameDirector.playerDirector.currentPlayer.movementController.gridPosition.x - gameDirector.grid.properties.totalX / 2) < 2)
			return;
		// Tweens created while this default is true ignore time scale, so the slowdown they cause
		// does not slow them. The default is restored afterwards.
		DOTween.defaultTimeScaleIndependent = true;
		if(timeTween != null)
			timeTween.Kill();
		Vector3 newOffset = goalCameraOffset;
		oldOffset = offset;
		smoothTime = 0.1f;
		isSlowingDown = true;
		DOTween.To(()=> offset, (x)=> offset = x, newOffset, 0.2f);
		
		oldRotationMultiplier = rotationMultiplier;
		DOTween.To(()=> rotationMultiplier, (x)=> rotationMultiplier = x, 0, 0.2f);
		// Eases time scale to 0.5 over 0.1 s and refreshes fixedDeltaTime on each step.
		timeTween = DOTween.To(() => Time.timeScale, x => Time.timeScale = x, 0.5f, 0.1f).SetEase(Ease.OutFlash).OnUpdate(SetFixedDeltaTime);
		DOTween.defaultTimeScaleIndependent = false;
		
		isShowingKickTransition = true;
	}

	public void CameraOnGoalEnter()
	{
		gameDirector.OnGoalAnimation();
	}

	IEnumerator ResetGoalAnimation()
	{
		// WaitForSeconds uses scaled time, so this wait stretches while the game is slowed.
		yield return new WaitForSeconds(.5f);
		if(isSlowingDown)
			ResetCamera();
	}


	float oldRotationMultiplier;

	public void ResetCamera()
	{
		// Acts only after CameraOnKick has run.
		if(!isShowingKickTransition)
			return;
		
		DOTween.defaultTimeScaleIndependent = true;
		smoothTime = 0.3f;
		Vector3 newOffset = oldOffset;
		if(timeTween != null)
			timeTween.Kill();
			
		DOTween.To(()=> rotationMultiplier, (x)=> rotationMultiplier = x, oldRotationMultiplier, 0.2f);
	    
	    DOTween.To(()=> offset, (x)=> offset = x, newOffset, 0.2f);
		timeTween = DOTween.To(()=> Time.timeScale, x=> Time.timeScale = x, 1f, 0.1f).OnUpdate(SetFixedDeltaTime);
		// Clearing the flag only once the time scale is back to 1 makes FollowBall return to the
		// ball–player midpoint.
		timeTween.OnComplete(()=>{
			isSlowingDown = false;
		});
		DOTween.defaultTimeScaleIndependent = false;
	}

	void SetFixedDeltaTime()
	{
		// Keeps physics steps per real second constant: at timeScale 0.5, the step becomes 0.01
		// game seconds.
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
	}

	/// <summary>
	/// Pausing the game also halts a time-scale tween that is under way.
	/// </summary>
	void PauseTimeScale()
	{
		if(timeTween != null)
			timeTween.Pause();
	}

	void UnPauseTimeScale()
	{
		if(timeTween != null)
			timeTween.Play();
	}
}
