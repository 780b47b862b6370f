/*
 * Animates the level bar at game over. It first shows progress before the score is counted, then
 * awards the final score as XP. It replays one full bar fill for each level gained and then
 * settles on the new progress. TweenLevelIndicator computes the target fill and the number of
 * level-ups, and the LevelUpAnimation coroutine consumes them through the totalLoop, level and
 * fillerScale fields.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening; 

public class UI_LevelIndicatorGameOver : MonoBehaviour {

    private LevelDirector levelDirector;
    public RectTransform fillerObject;
    public Text levelNumberText;

    private Sequence sequence;

    private float fillerScale;

    private int totalLoop;
    private int level;
    private bool startZero;

    // Use this for initialization
    void Start()
    {
        levelDirector = MainDirector.Instance.levelDirector;
        startZero = false;
        TweenLevelIndicator();
    }

    IEnumerator LevelUpAnimation()
    {
        while(totalLoop > 0)
        {
            // Example: going from level 3 to 5 sets totalLoop to 2, so the label reads LEVEL 4
            // then LEVEL 5, each with a 0.5 s fill and a 0.6 s wait.
            totalLoop--;level++;
            levelNumberText.text = "LEVEL " + level;
            fillerObject.localScale = new Vector3(0, 1, 1);
            fillerObject.DOScaleX(1f, 0.5f);
            startZero = true;
            yield return new WaitForSeconds(0.6f);
        }
        // After any level-up the bar restarts from empty; with none, it tweens from the old
        // progress straight to the new one.
        if (startZero)
        {
            fillerObject.localScale = new Vector3(0f, 1, 1);
        }
        fillerObject.DOScaleX(fillerScale, 0.2f);
        yield return null;
    }

    public void UpdateLevelIndicator()
    {
        // This local shadows the field, so only TweenLevelIndicator sets the level the coroutine
        // counts up from.
        int level = levelDirector.currentLevel;
        float scaleX = levelDirector.currentXP - levelDirector.levelData[level];
        levelNumberText.text = "LEVEL " + level;
        fillerScale = scaleX / (levelDirector.levelData[level + 1] - levelDirector.levelData[level]);
        // safe check if filler goes over 100%
        if (fillerScale < 0)
        {
            fillerScale = 0f;
        }
        else if (fillerScale > 1)
        {
            fillerScale = 1f;
        }
        fillerObject.localScale = new Vector3(fillerScale, 1, 1);
    }



    public void TweenLevelIndicator()
    {
        UpdateLevelIndicator();
        int level = levelDirector.currentLevel;
        this.level = level;

        // grab final score and add to current level
        levelDirector.GiveXP(MainDirector.Instance.currentScore);


        // now grab level again
        int level2 = levelDirector.currentLevel;
        float scaleX = levelDirector.currentXP - levelDirector.levelData[level2];

        fillerScale = scaleX / (levelDirector.levelData[level2 + 1] - levelDirector.levelData[level2]);

        // check how many level to level up
        totalLoop = level2 - level;

        // start level up
        StartCoroutine(LevelUpAnimation());
    }
}
