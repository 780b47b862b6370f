/*
 * Runs one play session. Start wires in the shared main director, spawns the HUD and ball,
 * initialises each sub-director against this object and starts the ball's intro. During play other
 * directors call back into it: score changes go to listeners and achievements, AddBlaze fills the
 * blaze meter, and GameOver saves the score and schedules either the continue panel or the return
 * to the menu. LateUpdate drains the meter each frame and switches blaze mode, and the blazeMode
 * setter passes that change on to the camera, enemies, ball and effects. Pausing works through
 * Time.timeScale and mainDirector.currentUI, which the back button also reads.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class GameDirector : MonocleBehaviour {
    public event OnScoreChange onScoreChange;
    public GameStorage storage;
    public GridDirector grid;
    public NeoCameraDirector cameraDirector;
    public EnemyDirector enemyDirector;
    public PlayerDirector playerDirector;
    public ModelDirector modelController;
    public EnvironmentDirector environmentDirector;
    public StarModeDirector starDirector;
    public CoinsDirector coinsDirector;
    public Light shadowCasterLight;
	public LanguageDirector languageDirector;

    [HideInInspector]
    public UX_GameHUD hudManager;
    public GameObject hudUI;

    public GameObject ball;
    [HideInInspector]
    public Ball ballController;
	public string currentPlayerModelType;
	public string currentEnemyModelType;
	public GameObject blazeModeParticlesPrefab;
    public GameObject blazeModeAnimationPrefab;
    BlazeModeParticles blazeModeParticles;
    GameObject blazeModeAnimation;
    private int _score = -1;
    public event OnGamePaused onPause;
    public event OnGamePlay onPlay;
    public event OnBlaze onBlaze;
    public event OnGoal onGoal;
    public event OnBlazeAnimation onBlazeAnimation;
    bool isGamePaused;
    float currentTimeScale;
    [HideInInspector]
    public bool isTutorial;
    [HideInInspector]
    public bool gameLost = false;

    /// <summary>
    /// Meter value shown to the player; ReallyAddBlaze tweens it up and CheckBlaze drains it.
    /// </summary>
    public float blazeNo = 0;
    /// <summary>
    /// Pending meter goal: additions pile up here, capped at blazeModeActivationNumber + 1, and
    /// CheckBlaze resyncs it to blazeNo while draining.
    /// </summary>
    float targetBlazeNo = 0;       
    /// <summary>
    /// True while an addition tween runs; CheckBlaze does not drain the meter during that time.
    /// </summary>
    public bool increasingBlaze = false;
    public float normalDepletionSpeed;
    public float blazeDepletionSpeed;
    /// <summary>
    /// Lets the game-over coroutine act only once per loss; ResetGameToLastPlayer sets it back to
    /// true.
    /// </summary>
    bool gameContinueBool = true;

    public float blazeModeActivationNumber = 100f;
    float currentBlazeSpeed = 10;
    bool _bMode = false;

    [HideInInspector]
    public bool turnOffBlaze;
    [HideInInspector]
    public TutorialUIControl tutorialUI;

    [HideInInspector]
    public MainDirector mainDirector;
    [HideInInspector]
    public MainTextureDirector textureDirector;
    AudioDirector audioDirector;
    int noOfEnvironments;
    bool lostToGaandu;
    bool showingBlazeDeathAnimation;

    public int score
    {
        get { return _score; }
        set
        {
            // During the tutorial the score is pinned at 0 and listeners and achievements are
            // skipped.
            if (isTutorial)
            {
                _score = 0;
                return;
            }
            // After a loss the score is frozen until ResetGameToLastPlayer clears gameLost.
            if (gameLost)
                return;
            _score = value;
            if (onScoreChange != null)
                onScoreChange(_score);
            // The no-stars achievement applies when no star player is active; the with-stars one
            // applies only when exactly three star players are listed.
            if (!mainDirector.activeStarPlayer)
            {
                mainDirector.achievementsDirector.HitScoreWithoutStars(_score);
            }
            else if (playerDirector.playerTypes.starPlayers.Count == 3)
            {
                mainDirector.achievementsDirector.HitScoreWithStars(_score);
            }
        }
    }

    /// <summary>
    /// The first game over shows the continue panel; any later one loads the Menu scene instead.
    /// </summary>
    bool showOnce = true;

    public bool blazeMode
    {
        get { return _bMode; }
        set
        {
            // The setter runs even when the value does not change, so setting true again rebuilds
            // the blaze effects.
            _bMode = value;
            OnBlazeModeChange(_bMode);
        }
    }

    void OnBlazeModeChange(bool b)
    {
        if(b)
        {
            turnOffBlaze = false;
        }
        cameraDirector.OnBlazeMode(b);
        enemyDirector.OnBlazeMode(b);
        ballController.SetBlazeMode(b);
        SetBlazeModeParticles(b);
    }

    void Start()
    {
        gameContinueBool = true;
        mainDirector = MainDirector.Instance;
        mainDirector.Init();
        languageDirector.Init(mainDirector);
        mainDirector.backButtonDirector.onBackButton += OnBackButton;
        mainDirector.currentUI = UI.GAME;
        hudUI = Instantiate(hudUI);
        hudUI.transform.SetParent(transform);
        hudUI.transform.localScale = Vector3.one;
        hudManager = hudUI.GetComponent<UX_GameHUD>();
        tutorialUI = hudManager.tutorialControl;
        storage = mainDirector.gameStorage;
        textureDirector = mainDirector.mainTextureDirector;
        isTutorial = storage.isTutorial;
        noOfEnvironments= 0;
        grid.Init();
        modelController.Init();
        tutorialUI.Init();
        coinsDirector.Init(this);
        score = 0;
        //prep ball
        GameObject b = Instantiate(ball);
        b.name = "Ball";
        b.transform.parent = transform;
        ballController = b.GetComponent<Ball>();
        ballController.Init(this,grid);
        // The ball starts with the first entry of ballModels and sits at grid cell 0,0.
        ballController.modelController.SetNewModel(modelController.ballModels[0].resourcePath);
        ballController.movementController.SetPosition(0,0,false);

        //init directors
        enemyDirector.Init(this);
        playerDirector.Init(this);
        environmentDirector.Init(this);
        hudManager.Init(this);
        cameraDirector.Init(this);
        starDirector.Init(this);

        gameLost = false;
        audioDirector = mainDirector.audioDirector;
        // These handlers make onPause and onPlay non-null before PauseGame and UnPauseGame invoke
        // them without a null check.
        onPause += audioDirector.OnPause;
        onPlay += audioDirector.OnUnPause;
        Initialize();

        StartCoroutine(ballController.IntroSequence());
        Application.targetFrameRate = 60;
        audioDirector.InGame();

        if (mainDirector.gameStorage.hasShadows)
            shadowCasterLight.shadows = LightShadows.Soft;
        else
            shadowCasterLight.shadows = LightShadows.None;

        languageDirector.SetLanguage();
    }

    public Transform ballTransform()
    {
        return ballController.transform;
    }
    #region enviroments
    public void OnEnterNewEnvironment(int c)
    {
        mainDirector.achievementsDirector.UnlockEnvironment(c);
    }
    #endregion

    /// <summary>
    /// Switching on always destroys any existing particle and animation objects before spawning new
    /// ones, so repeated activation leaves one of each; switching off only destroys them.
    /// </summary>
    void SetBlazeModeParticles(bool active)
    {
        if (active)
        {
            if (blazeModeParticles != null)
            {
                Destroy(blazeModeParticles.gameObject);
            }
            if (blazeModeAnimation != null)
            {
                Destroy(blazeModeAnimation);
            }
            blazeModeParticles = Instantiate(blazeModeParticlesPrefab).GetComponent<BlazeModeParticles>();
            blazeModeParticles.transform.SetParent(transform);
            blazeModeParticles.Init(this);
            blazeModeAnimation = Instantiate(blazeModeAnimationPrefab);
            blazeModeAnimation.transform.SetParent(cameraDirector.transform);
            // The animation sits in camera space, 4 units below and 10 ahead and unrotated, so it
            // moves with the camera.
            blazeModeAnimation.transform.localPosition = new Vector3(0, -4, 10);
            blazeModeAnimation.transform.localEulerAngles = Vector3.zero;
        }
        else
        {
            if (blazeModeParticles != null)
            {
                Destroy(blazeModeParticles.gameObject);
            }
            if (blazeModeAnimation != null)
            {
                Destroy(blazeModeAnimation);
            }
        }
    }

    /// <summary>
    /// Continues a lost run: hands control back to the previous player unless GameOver got true,
    /// then sets the ball beside the current player.
    /// </summary>
    public void ResetGameToLastPlayer()
    {
        gameLost = false;
        gameContinueBool = true;
        playerDirector.GameStart();
        if (!lostToGaandu)
        {
            playerDirector.GiveControlBackToPreviousPlayer();
        }
        playerDirector.GetPlayersOnTheLine();
        ballController.Reset();
        ballController.SetOffset(playerDirector.ballOffset);
        GridPosition gridPos = playerDirector.currentPlayer.movementController.gridPosition;
        // Random.Range with ints excludes 100, so the values 51 to 99 give RIGHT: 49 of the 100
        // possible values.
        GridDirection dir = UnityEngine.Random.Range(0, 100) > 50 ? GridDirection.RIGHT : GridDirection.LEFT;
        // Edge columns force the direction toward the grid's interior: x 0 always uses RIGHT, and
        // x totalX - 1 (4 when totalX is 5) uses LEFT.
        if (gridPos.x == 0)
        {
            dir = GridDirection.RIGHT;
        }
        else if (gridPos.x == grid.properties.totalX - 1)
        {
            dir = GridDirection.LEFT;
        }
        ballController.movementController.SetPosition(grid.GetNextGridPosition(gridPos, dir, 1));
        enemyDirector.ResumeEnemies();
        lostToGaandu = false;
        audioDirector.InGame();
    }

    /// <summary>
    /// ltg is stored in lostToGaandu and decides whether ResetGameToLastPlayer restores the
    /// previous player.
    /// </summary>
    public void GameOver(bool ltg)
    {
        gameLost = true;
        lostToGaandu = ltg;
        playerDirector.GameOver();
        //add score
        storage.AddPlayerScore(score);
        // Stopping an earlier pending run keeps only one game-over sequence alive.
        if (gameOverCoroutine != null)
            StopCoroutine(gameOverCoroutine);
        gameOverCoroutine = GoToGameOverScene();
        StartCoroutine(gameOverCoroutine);
        cameraDirector.ResetCamera();
        mainDirector.currentScore = score;
    }

    public void OnGoalAnimation()
    {
        if (onGoal != null)
            onGoal();
    }

    IEnumerator gameOverCoroutine;

    IEnumerator GoToGameOverScene()
    {
        // The sequence takes 2 s of scaled time in total: audio and the blaze bar fade at 0.5 s
        // and the result comes 1.5 s later. A pause (timeScale 0) holds the wait.
        yield return new WaitForSeconds(0.5f);
        audioDirector.FadeOut();
        hudManager.blazeBar.FadeOut();
        yield return new WaitForSeconds(1.5f);
        //keep this just in caseyou need to stop the load scene action
        if (gameContinueBool)
        {
            gameContinueBool = false;

            if (showOnce)
            {
                hudManager.gameOver.Show(false);
                showOnce = false;
            }
            else
            {
                // currentUI is set before LoadScene, so it already reads GAMEOVER when the Menu
                // scene loads.
                mainDirector.currentUI = UI.GAMEOVER;
                SceneManager.LoadScene("Menu");
            }
        }
    }

    #region game pause function

    public void GamePause()
    {
        Debug.Log(" in game pause function ");
        if (isGamePaused)
        {
            UnPauseGame();
        }
        else if (!isGamePaused)
        {
            PauseGame();
        }
    }

    public void PauseGame()
    {
        if (isGamePaused)
        {
            return;
        }
        isGamePaused = true;
        onPause();
        currentTimeScale = Time.timeScale;
        Time.timeScale = 0;
        mainDirector.currentUI = UI.PAUSE;
    }

    public void UnPauseGame()
    {
        if (!isGamePaused)
        {
            return;
        }
        isGamePaused = false;
        onPlay();
        Time.timeScale = currentTimeScale;
        mainDirector.currentUI = UI.GAME;
    }
    #endregion

    /// <summary>
    /// Ignored in blaze mode and in the tutorial. onBlaze fires at once, while the meter only
    /// starts rising 0.4 s later.
    /// </summary>
    public void AddBlaze(float b)
    {
        if (blazeMode)
            return;

        if (isTutorial)
            return;
        StartCoroutine(ReallyAddBlaze(b));

        if (onBlaze != null)
            onBlaze();
    }

    IEnumerator ReallyAddBlaze(float b)
    {
        yield return new WaitForSeconds(0.4f);
        targetBlazeNo += b;
        // Caps the goal one above the activation number: with 100, a goal of 95 + 20 becomes 101.
        if (targetBlazeNo > blazeModeActivationNumber + 1)
            targetBlazeNo = blazeModeActivationNumber + 1;
        increasingBlaze = true;
        DOTween.To(()=> blazeNo, x=> blazeNo = x, targetBlazeNo, 0.5f).OnComplete(()=> {
            increasingBlaze = false;
        });
    }

    void LateUpdate()
    {
        if(initialized)
            CheckBlaze();
    }

    void CheckBlaze()
    {
        // Meter values of 1 or less count as empty.
        if (blazeNo > 1)
        {
            // Blaze mode starts when the meter reaches the activation number, unless the game is
            // lost; this also re-arms the ending warning.
            if (blazeNo >= blazeModeActivationNumber && !blazeMode && !gameLost)
            {
                blazeMode = true;
                showingBlazeDeathAnimation = false;
                if (onBlazeAnimation != null)
                    onBlazeAnimation(true);
                mainDirector.achievementsDirector.EnterBlaze();
            }

            if (blazeMode)
                currentBlazeSpeed = blazeDepletionSpeed;
            else
                currentBlazeSpeed = normalDepletionSpeed;

            if (!increasingBlaze)
            {
                // Drains at speed units per second, so speed 20 at 0.02 s per frame removes 0.4.
                // The goal follows, so a later addition starts from the drained value.
                blazeNo -= Time.deltaTime * currentBlazeSpeed;
                targetBlazeNo = blazeNo;
                // The warning fires once when the meter drops below 0.8 × speed (16 at speed 20)
                // and not again until blaze mode next starts; enemies show deactivation only in
                // blaze mode.
                if (blazeNo < currentBlazeSpeed * 0.8f && !showingBlazeDeathAnimation)
                {
                    showingBlazeDeathAnimation = true;
                    if (onBlazeAnimation != null)
                        onBlazeAnimation(false);
                    if (blazeMode)
                    {
                        enemyDirector.ShowDeactivation();
                    }
                }
            }
        }
        else
        {
            // An empty meter in blaze mode only raises turnOffBlaze; blazeMode itself stays on
            // here.
            if (blazeMode)
                turnOffBlaze = true;
        }
    }

    public void EndTutorial()
    {
        isTutorial = false;
        storage.EndTutorial();
    }

    void OnDestroy()
    {
        mainDirector.backButtonDirector.onBackButton -= OnBackButton;
    }

    /// <summary>
    /// The back button pauses during play, resumes from pause and closes the panel on the continue
    /// screen; other UI states are ignored.
    /// </summary>
    void OnBackButton()
    {
        switch (mainDirector.currentUI)
        {
            case UI.GAME:
                PauseGame();
                break;
            case UI.PAUSE:
                UnPauseGame();
                break;
            case UI.GAMECONTINUE:
                hudManager.gameOver.CloseButton();
                break;
        }
    }
}
