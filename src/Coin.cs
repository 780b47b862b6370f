/*
 * A collectible coin. Awake clones a trigger child, and Init binds it so that the ball touching
 * the coin pays one coin through CoinsDirector and destroys the coin. StartRotation spins the
 * model endlessly. OnDestroy removes the coin from the director's list, so pickup and culling both
 * keep that list current.
 */
using UnityEngine;
using DG.Tweening;

[RequireComponent(typeof(ActorModel))]
public class Coin : MonocleBehaviour
{
    private CoinsDirector coinsDirector;

    [HideInInspector]
    public ActorModel modelController;

    public GameObject ballCollider;

    private CoinBallCollider coinBallCollider;

    private Tween rotateTween;

    private void Awake()
    {
        modelController = GetComponent<ActorModel>();
        // The ballCollider prefab must carry a CoinBallCollider, which is read just below.
        GameObject colliderObject = Object.Instantiate(ballCollider);
        colliderObject.name = "CoinCollider";
        colliderObject.transform.SetParent(transform);
        colliderObject.transform.localPosition = Vector3.zero;
        coinBallCollider = colliderObject.GetComponent<CoinBallCollider>();
    }

    public void Init(CoinsDirector d)
    {
        coinsDirector = d;
        modelController.Init();
        // Bound after the model is set up; until Init runs, touches have no handler.
        SetupColliders();
        Initialize();
    }

    private void SetupColliders()
    {
        coinBallCollider.BindTriggers("Ball", OnCollideWithBall, null);
    }

    private void OnCollideWithBall(Ball b)
    {
        coinsDirector.GiveCoins(1);
        DestroyWithStyle();
    }

    public void StartRotation()
    {
        // Turns 360 degrees around world Y per second, looping forever at linear speed; without a
        // current model no tween is made.
        if (modelController.currentModel != null)
            rotateTween = modelController.currentModel.transform.DORotate(new Vector3(0f, 360f, 0f), 1f, RotateMode.WorldAxisAdd).SetLoops(-1).SetEase(Ease.Linear);
    }

    private void DestroyWithStyle()
    {
        rotateTween.Kill();
        Object.Destroy(base.gameObject);
    }

    private void OnDestroy()
    {
        // Runs for any destroy path, including culling in CoinsDirector.UpdateCoins.
        coinsDirector.coins.Remove(this);
    }
}
