/*
 * Holds the named player model prefabs and the star player pool, and picks star players at random
 * weighted by their priorityNumber. Init fills starPlayerList in parallel with starPlayers and
 * sums the priorities into totalProbability, which GetStarPlayer then draws against.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerTypes : MonocleBehaviour {
    public List<KeyUnitPair> types;

    private string _currentModelType;

    public delegate void OnModelTypeChange(string modelType);
    public event OnModelTypeChange onModelTypeChange;

    public string currentModelType {
        get {
            return _currentModelType;
        } set {
            // Every assignment raises onModelTypeChange, even when the value does not change.
            _currentModelType = value;
            if (onModelTypeChange != null) {
                onModelTypeChange(_currentModelType);
            }
        }
    }
    public string currentType;
    public string currentGoalModelType;

    public List<GameObject> starPlayers;
    List<StarPlayer> starPlayerList;

    public int starSpawnLineVariance;

    public int initialDelayLines;

    public int addDelayStar1;

    public int addDelayStar2;

    int totalProbability;

    public void Init(GameDirector m) {
        List<GameObject> chosenStarPlayers = m.mainDirector.starPlayerDirector.starPlayerList;
        // When no star players are set on the component, it takes the director's chosen list.
        if (starPlayers.Count == 0) {
            starPlayers = chosenStarPlayers;
        }

        starPlayerList = new List<StarPlayer>();

        for(int i = 0; i < starPlayers.Count; i++) {
            StarPlayer p = starPlayers[i].GetComponent<StarPlayer>();
            starPlayerList.Add(p);
            totalProbability += p.priorityNumber;
        } 
        Initialize();
    }

    public GameObject GetCurrentType() {
        if (NotInitialized()) {
            return null;
        }
        // The lookup is by currentType, not currentModelType.
        return types.Find(x => x.name == currentType).obj;
    }

    public GameObject GetStarPlayer() {
        if (starPlayers.Count < 1) {
            return null;
        }
        // The integer roll lies in [0, totalProbability). Priorities are added in list order until
        // the running sum reaches the roll. The last one added is returned, and index 0 is used
        // when the roll is 0.
        float r = Random.Range(0, totalProbability);
        float rcounter = 0;
        int index = 0;
        while(rcounter < r && index < starPlayerList.Count) {
            rcounter += starPlayerList[index++].priorityNumber;
        }
        return starPlayers[Mathf.Max(0, index - 1)];
    }
}
