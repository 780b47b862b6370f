/*
 * Drives the in-game HUD. Init wires GameDirector events to the blaze text, goal banner, blaze
 * filter and pause panel, fades the scene in from black, and slides HUD elements into view. Score
 * changes update the text, store any new high score and pulse the score display. LateUpdate
 * refreshes the blaze bar every frame. Both the pause button and app suspension route to
 * GameDirector.GamePause.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

using DG.Tweening;

public class UI_HUDManager : MonocleBehaviour {

    public RectTransform scoreObject;
    public RectTransform pauseObject;
    public UnityEngine.UI.Text scoreText;
    public UIBlazeBar blazeBar;
    public UIBlazeText blazeText;
    public UI_GoalText uiGoalText;
    public UI_BlazeFilter uiBlazeFilter;
    public UI_BlackPanel blackPanel;
    public TutorialUIControl tutorialUI;

    public UnityEngine.UI.Image FadeInPanel;
    public GameObject fadePanel;

    GameDirector gameDirector;
    GameStorage gameStorage;

    RectTransform blazeBarRect;

    //Pause
    bool isPaused = false;
    bool isGameActive = true;
    /// <summary>
    /// Awake shows an opaque black panel, so the scene starts black until Init fades it out over 3
    /// s and hides it.
    /// </summary>
    void Awake() {

        fadePanel.SetActive(true);
        FadeInPanel.color = new Color(0,0,0,1);

        blazeBarRect = blazeBar.GetComponent<RectTransform>();
    }

    public void Init(GameDirector d) {

        gameDirector = d;
        gameStorage = Singleton<MainDirector>.Instance.gameStorage;
        gameDirector.onScoreChange += OnScoreChange;
        blazeText.ballTransform = gameDirector.ballTransform();
        blazeText.cam = gameDirector.cameraDirector.getCam;

        gameDirector.onBlaze += blazeText.ToggleActiveBlazeText;
        gameDirector.onGoal += uiGoalText.ActiveGameObject;
        gameDirector.onBlazeAnimation += uiBlazeFilter.OnBlazeAnimation;
        gameDirector.onPause += blackPanel.activeGameObject;
        gameDirector.onPlay += blackPanel.deactiveGameObject;

        FadeInPanel.DOColor(new Color(0,0,0,0), 3).SetEase(Ease.OutExpo).OnComplete( () => {
            fadePanel.SetActive(false);
        });

        Initialize();
        // Init must run before the first LateUpdate, since LateUpdate reads gameDirector.
        StartCoroutine(IntroSequence());
    }

    IEnumerator IntroSequence() {

        ResetEverything();
        yield return new WaitForSeconds(2);
        scoreObject.DOPivotX(0, .25f).SetEase(Ease.OutBack);
        pauseObject.DOPivotX(0, .25f).SetEase(Ease.OutBack);

        yield return new WaitForSeconds(0.15f);
        blazeBarRect.DOPivotY(0, .25f).SetEase(Ease.OutBack);

    }

    /// <summary>
    /// A pivot of 1 shifts an element by its full size, and a y pivot of 10 shifts the blaze bar
    /// ten times its height. This holds everything off its resting place until IntroSequence tweens
    /// the pivots back to 0: score and pause after 2 s, and the bar 0.15 s later.
    /// </summary>
    void ResetEverything() {

        scoreObject.pivot = new Vector2(1,1);
        pauseObject.pivot = new Vector2(1, 0);
        blazeBarRect.pivot = new Vector2(1, 10);
    }

    void OnScoreChange(int score) {

        // The high score is written as soon as the running score passes it, not at game over.
        if (score > gameStorage.PlayerHighScore) {
            gameStorage.PlayerHighScore = score;
        }

        scoreText.text = score.ToString();

        // The score pulses up to 1.1x over 0.15 s and back over 0.15 s.
        Sequence sequ = DOTween.Sequence();
        sequ.Append(scoreObject.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), .15f));
        sequ.Append(scoreObject.transform.DOScale(new Vector3(1,1,1), .15f)).OnComplete( () => {
            sequ.Kill();
        });
    }

	void LateUpdate() {

        //UI
        blazeBar.UpdateBlazeBar(gameDirector.blazeNo, gameDirector.increasingBlaze);
	}

    // Pause Button Function
    public void PauseButton() {

        // This flips isPaused and calls GamePause either way, so the same call both pauses and
        // resumes.
        if (!isPaused)
            isPaused = true;
        else
            isPaused = false;

        gameDirector.GamePause();
    }

    //Main Button Function
    public void MainMenuButton() {

        // The menu UI state and score are recorded before the Menu scene loads.
        Singleton<MainDirector>.Instance.currentUI = UI.MAINMENU;
        Singleton<MainDirector>.Instance.currentScore = gameDirector.score;

        SceneManager.LoadScene("Menu");
    }

    void OnApplicationPause(bool notActive) {
        // On suspension during unpaused play, the game is paused and isGameActive is cleared. On
        // resume, notActive is false, so only isGameActive is restored and the game stays paused
        // until the player resumes.
        if (!isPaused && notActive && isGameActive)
        {
            PauseButton();
            isGameActive = false;
        }
        else if (!isGameActive)
        {
            isGameActive = true;
        }
    }
}
