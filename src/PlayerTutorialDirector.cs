using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerTutorialDirector : MonocleBehaviour {
    GameDirector gameDirector;

    int steps;
    int onLine;

    public void Init(GameDirector d) {
        gameDirector = d;

        steps = 0;
        onLine = 0;
        Initialize();
    }

    public void NextStep() {
        if (gameDirector.isTutorial) {
            steps++;
        }
    }

    public void EnterNewLine() {
        if (!gameDirector.isTutorial) {
            return;
        }

        if (gameDirector.isTutorial) {
            onLine++;
        }
        Debug.Log(onLine);

        if(onLine == 1) {
            StopCoroutine(ShowSwipeUpUI());
            StartCoroutine(ShowSwipeRightUI());
        }
        // onLine goes past 9 on the tenth EnterNewLine call of the tutorial.
        if (onLine > 9) {
            gameDirector.EndTutorial();
        }
    }

    public void ShowDoubleTap() {
        if (gameDirector.isTutorial && onLine == 3 ) {
            StopCoroutine(ShowSwipeRightUI());
            StartCoroutine(ShowDoubleTapUI());
        }
    }

    public void ShowSwipeUp() {
        if (onLine == 0 && gameDirector.isTutorial) {
            StartCoroutine(ShowSwipeUpUI());
        }
    }

    IEnumerator ShowDoubleTapUI() {
        yield return new WaitForSeconds(1);
        gameDirector.tutorialUI.ShowDoubleTap();
    }
    IEnumerator ShowSwipeRightUI() {
        yield return new WaitForSeconds(1);
        if (onLine == 1) {
            gameDirector.tutorialUI.ShowSwipeRight();
        }
    }

    IEnumerator ShowSwipeUpUI() {
        yield return new WaitForSeconds(2);
        if (onLine == 0) {
            gameDirector.tutorialUI.ShowSwipeUp();
        }
    }
    public void OnSwipeRight() {
        if(gameDirector.isTutorial && onLine == 1) {
            gameDirector.tutorialUI.HideEverything();
        }
    }

    /// <summary>
    /// Lobbing is blocked during the tutorial until onLine reaches 3, which is where the double-tap
    /// hint appears.
    /// </summary>
    public bool CanLob() {
        if (!gameDirector.isTutorial) {
            return true;
        }

        if(onLine < 3) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// The method returns -1 outside the tutorial and after step 3. At step 0, integer division
    /// centres the enemy; for example, totalX 5 gives column 2. At step 3, it reuses the column of
    /// enemies[2].
    /// </summary>
    public int CustomXPosition() {
        if (!gameDirector.isTutorial) {
            return -1;
        }
        List<Enemy> enemies = gameDirector.enemyDirector.enemies;
        if (steps == 0) {
            //Middle of the screen, without any obstacles for now
            return gameDirector.grid.properties.totalX / 2;
        } else if (steps == 1) {
            //Left of the screen without any obstacles
            return 0;
        } else if (steps == 2) {
            //Towards right of it, to cover swipe left on the left
            return 3;
        } else if (steps == 3) {
            //Same as the first enemy
            return enemies[steps - 1].movementController.gridPosition.x;
        }
        return -1;
    }
    public void ExitLine() {
        if (gameDirector.isTutorial) {
            gameDirector.tutorialUI.HideEverything();
        }
    }
}
