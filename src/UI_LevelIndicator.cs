/*
 * Shows the current level and fills a bar by scaling its width to the share of XP earned between
 * this level's threshold and the next. The values are read from the level director on Start and on
 * each UpdateLevelIndicator call.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening; 

public class UI_LevelIndicator : MonoBehaviour {

    private LevelDirector levelDirector;
    public RectTransform fillerObject;
    public Text levelNumberText;

    private Sequence sequence;

    private float fillerScale;

    private int level;
    private int totalLoop = 4;

    void Start()
    {
        levelDirector = MainDirector.Instance.levelDirector;
        UpdateLevelIndicator();
    }

    public void UpdateLevelIndicator()
    {
        int level = levelDirector.currentLevel;
        float scaleX = levelDirector.currentXP - levelDirector.levelData[level];
        levelNumberText.text = "CURRENT LEVEL: " + level;
        // scaleX is a float, so the division is fractional: thresholds 100 and 300 with 250 XP
        // give 150 / 200 = 0.75, which is then clamped to the 0 to 1 range.
        fillerScale = scaleX / (levelDirector.levelData[level + 1] - levelDirector.levelData[level]);
        // safe check if filler goes over 100%
        if(fillerScale < 0)
        {
            fillerScale = 0f;
        }
        else if(fillerScale > 1)
        {
            fillerScale = 1f;
        }
        fillerObject.localScale = new Vector3(fillerScale, 1, 1);
    }
}
