/*
 * Scripts the tutorial's spawns from a step counter. While the game director reports a tutorial,
 * each TakeNextStep advances the step, and the getters return fixed enemies, positions or null
 * based on it. Outside the tutorial, every getter returns null, -1 or false.
 */
using UnityEngine;

public class EnemyTutorialDirector : MonocleBehaviour {
    int step;
    GameDirector gameDirector;

    public GameObject stupidEnemy;
    public GameObject rowOfCones;
    public GameObject tutorialGoalKeeper;
    bool placedOneGK;

    public void Init (GameDirector d) {
        step = 0;
        gameDirector = d;
        placedOneGK = false;
        Initialize();
    }

    public void TakeNextStep () {
        if (gameDirector.isTutorial) {
            step++;
        }
    }

    public GameObject GetNextEnemy () {
        if (!gameDirector.isTutorial) {
            return null;
        }
        // Steps 0-1 and 6-7 return a new empty GameObject on each call, step 2 the single enemy,
        // steps 3-5 the cone row, and step 8 onward null.
        if (step < 2) {
            return new GameObject("EMPTY");
        } else if (step == 2) {
            return stupidEnemy;
        } else if (step < 6) {
            return rowOfCones;
        } else if (step < 8) {
            return new GameObject("EMPTY");
        }
        return null;
    }

    public GameObject GetTutorialGoalKeeper () {
        if (!gameDirector.isTutorial) {
            return null;
        }
        // The goalkeeper is handed out only once per Init.
        if (placedOneGK) {
            return null;
        }
        placedOneGK = true;
        return tutorialGoalKeeper;
    }

    public int CustomGoalKeeperPosition () {
        if (!gameDirector.isTutorial) {
            return -1;
        }
        return 2;
    }

    public int CustomXPosition () {
        if (!gameDirector.isTutorial) {
            return -1;
        }
        // Step 2, the stupidEnemy step, is pinned to x 1.
        if (step == 2) {
            return 1;
        }
        return -1;
    }

    public void ReturnBall () {
        if (gameDirector.isTutorial) {
            gameDirector.playerDirector.GiveControlBackToPreviousPlayer();
        }
    }

    public bool IsThisATutorialStep () {
        if (!gameDirector.isTutorial) {
            return false;
        }
        if (step > 11) {
            return false;
        }
        return true;
    }
}
