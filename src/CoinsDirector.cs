/*
 * Spawns coins as lines are placed, culls them behind the camera, and pays them out. PlaceCoin
 * filters out the tutorial, the first lines, lines too soon after the last coin and a failed row
 * roll. It then picks a column by weight and puts the coin four rows ahead, sometimes raised.
 * UpdateCoins destroys coins left behind, and Coin's OnDestroy drops them from the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class CoinsDirector : MonocleBehaviour
{
    public AudioClip coinEffect;

    private AudioDirector audioDirector;

    private EventsDirector eventsDirector;

    [HideInInspector]
    public StoreDirector store;

    private GridDirector grid;

    public GameObject coinModel;

    public GameObject coin;

    /// <summary>
    /// Compared against an integer roll from 0 to 99, and a coin is placed when the roll is at most
    /// this value. A value of 30 passes 31 of 100 rolls.
    /// </summary>
    public float rowProbability;

    /// <summary>
    /// Lines after the last coin that stay coin-free.
    /// </summary>
    public int switchOffLength;

    /// <summary>
    /// Relative weights, one per column index; they need not sum to any fixed total.
    /// </summary>
    public List<float> columnProbabilities;

    /// <summary>
    /// Percent chance that a coin is lifted to height 2.3.
    /// </summary>
    public float airProbability;

    private float totalProbability;

    private int lastLine;

    [HideInInspector]
    public List<Coin> coins;

    private int coinIndex;

    [HideInInspector]
    public GameDirector gameDirector;

    /// <summary>
    /// Returns 0 until Init has run.
    /// </summary>
    public int playerCoins
    {
        get
        {
            if (NotInitialized())
            {
                return 0;
            }
            return store.GetCoins();
        }
    }

    public void Init(GameDirector d)
    {
        audioDirector = d.mainDirector.audioDirector;
        eventsDirector = d.mainDirector.eventsDirector;
        store = d.mainDirector.storeDirector;
        grid = d.grid;
        gameDirector = d;
        lastLine = 0;
        coins = new List<Coin>();
        totalProbability = 0f;
        for (int i = 0; i < columnProbabilities.Count; i++)
        {
            totalProbability += columnProbabilities[i];
        }
        Initialize();
    }

    public void PlaceCoin(int lineNo, GridPosition p)
    {
        if (gameDirector.isTutorial || lineNo < 4) return;
        if (lastLine + switchOffLength >= lineNo)
        {
            return;
        }
        
        int rowRoll = Random.Range(0, 100);
        if (rowRoll > rowProbability)
        {
            return;
        }
        lastLine = lineNo;
        GameObject coinObject = Object.Instantiate(coin);
        coinObject.name = "Coin" + ++coinIndex;
        coinObject.transform.SetParent(transform);
        coinObject.transform.localPosition = Vector3.zero;


        // Weighted pick. With weights [1,2,1] and roll 2.5, the sum reaches 1 and then 3, stopping
        // with index at 2, which gives column 1. A roll of exactly 0 leaves index at 0 and is
        // clamped to column 0.
        float columnRoll = Random.Range(0f, totalProbability);
        float weightSum = 0f;
        int index = 0;
        while (weightSum < columnRoll && index < columnProbabilities.Count)
        {
            weightSum += columnProbabilities[index++];
        }

        int column = index - 1;
        if (column < 0)
        {
            column = 0;
        }
        else if (column >= grid.properties.totalX)
        {
            column = grid.properties.totalX - 1;
        }
        // Four rows up from p, with the column then replaced by the weighted pick.
        GridPosition nextGridPosition = grid.GetNextGridPosition(p, GridDirection.UP, 4, false);
        nextGridPosition.x = column;
        Vector3 worldPoint = grid.GetWorldPoint(nextGridPosition, false);
        float airRoll = Random.Range(0, 100);
        if (airRoll < airProbability)
        {
            worldPoint.y = 2.3f;
        }
        coinObject.transform.position = worldPoint;
        Coin newCoin = coinObject.GetComponent<Coin>();
        newCoin.Init(this);
        // The model must be set before StartRotation, which needs a current model to spin.
        newCoin.modelController.SetNewModel(coinModel, null);
        newCoin.StartRotation();
        coins.Add(newCoin);
    }

    public void UpdateCoins(Vector3 camPosition)
    {
        for (int i = 0; i < coins.Count; i++)
        {
            // Coins more than 4 units behind the camera on z are destroyed. Object.Destroy is
            // deferred to the end of the frame, so removal from the list does not shift this loop.
            if (camPosition.z - coins[i].transform.position.z > 4f)
            {
                Object.Destroy(coins[i].gameObject);
            }
        }
    }

    public void GiveCoins(int n)
    {
        audioDirector.PlayAudio(coinEffect);
        eventsDirector.SendCustomEvent("InGameCoinCollected");
        store.GiveCoins(n);
    }

    public void SpawnEnemyCoins()
    {
    }
}
