/*
 * Spawns a rig of cameras plus a HUD camera under this transform, then each LateUpdate eases the
 * rig toward a point set by the ball and the current player and blends its rotation toward a base
 * rotation plus an offset. The offsets, the field of view and Time.timeScale are driven by DOTween
 * tweens. Goal kicks slow time and swap to the goal offsets, ResetCamera restores them, and blaze
 * mode widens the view. Init must follow Awake: it wires the directors and starts a coroutine that
 * keeps passing the camera position to them. StartTracking must run before any following happens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class NeoCameraDirector : MonocleBehaviour
{
    private Transform ball;
    private PlayerDirector playerDirector;
    private EnemyDirector enemyDirector;
    private GameDirector gameDirector;
    private CoinsDirector coinsDirector;
    private EnvironmentDirector envDirector;

    public Camera hudCam;

    /// <summary>
    /// Prefabs instantiated in Awake, in order; each needs a Camera component.
    /// </summary>
    public List<GameObject> cameraObjects;

    [HideInInspector]
    public List<Camera> cameras;

    [HideInInspector]
    public Camera getCam;

    /// <summary>
    /// Current offset added to the follow target; tweens overwrite it, and StartTracking resets it
    /// to normalPositionOffset.
    /// </summary>
    public Vector3 positionOffset;

    /// <summary>
    /// The y component is recomputed every frame in LookAtBall from the camera's x, so only x and z
    /// follow the tweens.
    /// </summary>
    public Vector3 rotationOffset;

    public Vector3 normalPositionOffset;

    public Vector3 normalRotationOffset;

    public Vector3 goalCameraOffset;

    public Vector3 goalRotationOffset;

    public Vector3 blazeModePositionOffset;

    public Vector3 blazeModeRotationOffset;

    /// <summary>
    /// Time.timeScale that the goal tween slows the game to.
    /// </summary>
    public float goalTimeScale;

    /// <summary>
    /// Length of the time-scale tween; the offset tweens take half of it.
    /// </summary>
    public float tweenTimeForGoal;

    /// <summary>
    /// Time for timeScale to return to 1; the offset tweens take three times as long.
    /// </summary>
    public float tweenTimeForReset;

    /// <summary>
    /// SmoothDamp time in unscaled seconds, so following speed ignores slow motion.
    /// </summary>
    public float smoothTime = 0.3f;

    public float rotationSpeed = 1f;

    public float rotationMultiplier = 1f;

    public float normalFieldOfView = 60f;

    public float blazeFieldOfView = 65f;

    private bool shouldTrack;

    /// <summary>
    /// Captured in StartTracking; the rotation offset is added to it.
    /// </summary>
    private Vector3 originalRotation;

    /// <summary>
    /// SmoothDamp's running velocity, kept between frames.
    /// </summary>
    private Vector3 velocity = Vector3.zero;

    private Tween timeTween;

    private Tween positionOffsetTween;

    private Tween rotationOffsetTween;

    private Tween fieldOfViewTween;

    /// <summary>
    /// Set by the goal camera and cleared only when the reset time tween completes. While set,
    /// FollowBall centres on the ball alone and ResetCamera is allowed to run.
    /// </summary>
    private bool goalShot;

    /// <summary>
    /// Target field of view, tweened by OnBlazeMode and pushed to all cameras in LookAtBall.
    /// </summary>
    private float fieldOfView;

    private void Awake()
    {
        cameras = new List<Camera>();
        for (int i = 0; i < cameraObjects.Count; i++)
        {
            GameObject cameraObject = Instantiate(cameraObjects[i]);
            cameraObject.transform.SetParent(transform);
            cameraObject.transform.localPosition = Vector3.zero;
            cameras.Add(cameraObject.GetComponent<Camera>());
        }
        fieldOfView = normalFieldOfView;
        // Replaces the prefab reference with its own clone, so from here on hudCam is the
        // instance.
        hudCam = Instantiate(hudCam);
        hudCam.transform.SetParent(transform);
        cameras.Add(hudCam);
        // If cameraObjects is empty, this ends up being the HUD camera.
        getCam = cameras[0];
    }

    public void Init(GameDirector d)
    {
        ball = d.ballController.transform;
        playerDirector = d.playerDirector;
        enemyDirector = d.enemyDirector;
        coinsDirector = d.coinsDirector;
        envDirector = d.environmentDirector;
        gameDirector = d;
        // Time.timeScale is global, so it is set back to normal speed before the game starts.
        Time.timeScale = 1f;
        SetFixedDeltaTime();
        Initialize();
        // Goal kick types reported by the ball trigger the goal camera.
        d.ballController.ballGridMovement.AddOnTypeChangeCallback(OnBallTypeChange);
        d.onPause += () => timeTween.Pause();
        d.onPlay += () => timeTween.Play();
        gameDirector.hudManager.SetCamera(hudCam);
        // WaitForSeconds uses scaled time, so during goal slow motion the culling pass runs less
        // often in real time.
        StartCoroutine(UpdateUnits());
    }

    private void SetFixedDeltaTime()
    {
        // Keeps physics steps per real second constant. For example, at timeScale 0.25 the step is
        // 0.005 game seconds, which is still 50 steps per real second.
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
    }

    public void StartTracking()
    {
        shouldTrack = true;
        originalRotation = transform.eulerAngles;
        positionOffset = normalPositionOffset;
        rotationOffset = normalRotationOffset;
    }

    private void LateUpdate()
    {
        if (initialized && shouldTrack)
        {
            FollowBall();
            LookAtBall();
        }
    }

    private IEnumerator UpdateUnits()
    {
        while (true)
        {
            // Each director receives the camera position to decide what to cull.
            enemyDirector.UpdateUnits(transform.position);
            playerDirector.UpdateUnits(transform.position);
            coinsDirector.UpdateCoins(transform.position);
            envDirector.UpdateEnvironment(transform.position);
            yield return new WaitForSeconds(2f);
        }
    }

    private void OnBallTypeChange(BallMovementType t)
    {
        if (t == BallMovementType.GOAL_GROUNDED || t == BallMovementType.GOAL_LOBBED)
        {
            CameraOnGoalKick();
        }
    }

    private void CameraOnGoalKick()
    {
        // In the tutorial no goal camera is shown while the player's column is within 2 of totalX
        // / 2. With totalX 8, columns 3 to 5 are skipped.
        if (gameDirector.isTutorial && Mathf.Abs(gameDirector.playerDirector.currentPlayer.movementController.gridPosition.x - gameDirector.grid.properties.totalX / 2) < 2)
            return;

        // Tweens created while this flag is true ignore Time.timeScale, so they run at real speed
        // even as the game slows. The flag is cleared afterwards so that later tweens stay scaled.
        DOTween.defaultTimeScaleIndependent = true;
        // Running tweens are killed first so two tweens never write the same field at once.
        if (timeTween != null)
        {
            timeTween.Kill();
        }
        if (positionOffsetTween != null)
        {
            positionOffsetTween.Kill();
        }
        if (rotationOffsetTween != null)
        {
            rotationOffsetTween.Kill();
        }
        positionOffsetTween = DOTween.To(() => positionOffset, delegate (Vector3 x)
        {
            positionOffset = x;
        }, goalCameraOffset, tweenTimeForGoal / 2f);
        rotationOffsetTween = DOTween.To(() => rotationOffset, delegate (Vector3 x)
        {
            rotationOffset = x;
        }, goalRotationOffset, tweenTimeForGoal / 2f);
        timeTween = DOTween.To(() => Time.timeScale, delegate (float x)
        {
            Time.timeScale = x;
        }, goalTimeScale, tweenTimeForGoal).SetEase(Ease.OutFlash).OnUpdate(delegate
        {
            // Runs on every tween step so fixedDeltaTime tracks each intermediate time scale.
            SetFixedDeltaTime();
        });
        DOTween.defaultTimeScaleIndependent = false;
        goalShot = true;
    }

    public void ResetCamera()
    {
        // Does nothing unless a goal camera is active. goalShot stays true until timeScale is back
        // at 1, so a second call during the reset restarts the tweens.
        if (!goalShot)
        {
            return;
        }
        DOTween.defaultTimeScaleIndependent = true;
        if (timeTween != null)
        {
            timeTween.Kill();
        }
        if (positionOffsetTween != null)
        {
            positionOffsetTween.Kill();
        }
        if (rotationOffsetTween != null)
        {
            rotationOffsetTween.Kill();
        }
        Vector3 targetPositionOffset = normalPositionOffset;
        // Position returns to the blaze offset if blaze mode is on, but rotation always returns to
        // the normal offset.
        if (gameDirector.blazeMode)
            targetPositionOffset = blazeModePositionOffset;

        positionOffsetTween = DOTween.To(() => positionOffset, delegate (Vector3 x)
        {
            positionOffset = x;
        }, targetPositionOffset, tweenTimeForReset * 3f);
        rotationOffsetTween = DOTween.To(() => rotationOffset, delegate (Vector3 x)
        {
            rotationOffset = x;
        }, normalRotationOffset, tweenTimeForReset * 3f);
        timeTween = DOTween.To(() => Time.timeScale, delegate (float x)
        {
            Time.timeScale = x;
        }, 1f, tweenTimeForReset).OnUpdate(delegate
                    {
                        SetFixedDeltaTime();
                    }).OnComplete(delegate
        {
            // Cleared when the time tween ends, while the offsets may still be easing; FollowBall
            // switches back to the midpoint at that moment.
            goalShot = false;
        });
        DOTween.defaultTimeScaleIndependent = false;
    }

    private void FollowBall()
    {
        Vector3 ballPosition = ball.transform.position;
        Vector3 playerPosition = playerDirector.currentPlayer.transform.position;
        // Target x is the ball's x during a goal shot, otherwise the midpoint: ball x 2 and player
        // x -1 give 0.5. Target y is 0 and z follows the ball, then positionOffset is added.
        float targetX = 0f;
        if (goalShot)
        {
            targetX = ballPosition.x;
        }
        else
        {
            targetX = (ballPosition.x + playerPosition.x) / 2f;
        }
        Vector3 target = new Vector3(targetX, 0f, ballPosition.z) + positionOffset;
        // Uses unscaled delta so position keeps real-time speed in slow motion; velocity carries
        // over between frames.
        transform.position = Vector3.SmoothDamp(transform.position, target, ref velocity, smoothTime, float.PositiveInfinity, Time.unscaledDeltaTime);
    }

    private void LookAtBall()
    {
        // Yaw comes from the camera's x: at x 2 with multiplier 1.5, y becomes -3 degrees.
        rotationOffset = new Vector3(rotationOffset.x, (0f - transform.position.x) * rotationMultiplier, rotationOffset.z);
        Vector3 targetAngles = originalRotation + rotationOffset;
        Quaternion targetRotation = Quaternion.Euler(targetAngles.x, targetAngles.y, targetAngles.z);
        // Uses scaled Time.deltaTime, so rotation slows during goal slow motion, unlike position.
        transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * rotationSpeed);
        // Compares only against the first camera, and writes only when the gap exceeds 0.1, then
        // updates every camera.
        if (Mathf.Abs(cameras[0].fieldOfView - fieldOfView) > 0.1f)
        {
            for (int i = 0; i < cameras.Count; i++)
            {
                cameras[i].fieldOfView = fieldOfView;
            }
        }
    }

    public void OnBlazeMode(bool t)
    {
        float end = normalFieldOfView;
        Vector3 targetPositionOffset = normalPositionOffset;
        Vector3 targetRotationOffset = normalRotationOffset;
        // Entering blaze mode, offsets take 0.3 s and the field of view 0.6 s; leaving, 0.5 s and
        // 1 s.
        float duration = 0.5f;
        if (t)
        {
            end = blazeFieldOfView;
            targetPositionOffset = blazeModePositionOffset;
            targetRotationOffset = blazeModeRotationOffset;
            duration = 0.3f;
        }
        // When the field of view is already at the target, the offset tweens are not restarted
        // either.
        if (fieldOfView != end)
        {
            if (fieldOfViewTween != null)
            {
                fieldOfViewTween.Kill();
            }
            fieldOfViewTween = DOTween.To(() => fieldOfView, delegate (float x)
            {
                fieldOfView = x;
            }, end, duration * 2f).SetEase(Ease.OutQuad);
            if (positionOffsetTween != null)
            {
                positionOffsetTween.Kill();
            }
            if (rotationOffsetTween != null)
            {
                rotationOffsetTween.Kill();
            }
            positionOffsetTween = DOTween.To(() => positionOffset, delegate (Vector3 x)
            {
                positionOffset = x;
            }, targetPositionOffset, duration);
            rotationOffsetTween = DOTween.To(() => rotationOffset, delegate (Vector3 x)
            {
                rotationOffset = x;
            }, targetRotationOffset, duration);
        }
    }

    public void CameraOnGoalEnter()
    {
        // Hands goal entry straight to GameDirector's goal animation.
        gameDirector.OnGoalAnimation();
    }
}
