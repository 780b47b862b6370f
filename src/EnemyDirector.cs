/*
 * Spawns, tracks and broadcasts to the enemies of a run. Init wires the director to the
 * GameDirector, loads one texture set per enemy model type and spawns twelve enemies, with type
 * lookup shifted by the stored average score. Enemies live in three lists: regular, special and
 * goalies. RunForAll walks them in that order for buffs, resets, celebrations and chase stops, and
 * each Enemy removes itself on destroy. Before a goalkeeper is placed, enemies too close to the
 * goal are removed or moved. Blaze mode swaps every enemy's model for a coin and back, and
 * UpdateUnits destroys enemies the camera has passed by more than recycleZ.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class EnemyDirector : MonocleBehaviour {

    /// <summary>
    /// The callback type RunForAll applies to every enemy.
    /// </summary>
    public delegate void RunFunctionForEnemy(Enemy e);

    public AudioClip enemyKickEffect;
    public AudioClip repelEffect;
    public AudioClip iceEffect;
    public AudioClip rubberEffect;

    public GameObject coinModel;

    [HideInInspector]
    public List<Enemy> enemies;
    [HideInInspector]
    public List<Enemy> specialEnemies;
    [HideInInspector]
    public List<Enemy> goalies;

    GridDirector grid;

    [HideInInspector]
    public GameDirector gameDirector;

    [HideInInspector]
    public EnemyModelList enemyModels;

    [HideInInspector]
    public EnemyTypes enemyTypes;

    [HideInInspector]
    public Ball ball;

    /// <summary>
    /// distanceZ is the row gap between successive regular enemies, the clearing range around a
    /// goal and the dribble distance of a bounce kick. distanceZOffset is the z of the first
    /// regular enemy. recycleZ is how far behind the camera an enemy may fall before it is
    /// destroyed.
    /// </summary>
    public int distanceZ;
    public int distanceZOffset;
    public float recycleZ;

    /// <summary>
    /// Enemy.Init pre-increments this counter, so ids are unique per director.
    /// </summary>
    [HideInInspector]
    public int totalIndex;

    [HideInInspector]
    public PlayerDirector playerDirector;

    [HideInInspector]
    public EnemyTutorialDirector tutorialDirector;

    public Dictionary<EnemyModelType, TextureSet> enemyTextures = new Dictionary<EnemyModelType, TextureSet>();

    /// <summary>
    /// enemyPosIndex counts non-tutorial placements; with scoreOffset added it selects enemy types.
    /// lineNo counts regular enemies placed and is passed to HasSpecialOnLine.
    /// </summary>
    int enemyPosIndex;
    int scoreOffset;
    AudioDirector audioDirector;

    /// <summary>
    /// Only regular enemies count here, so row spacing follows them and specials share their row.
    /// The value is null when the list is empty.
    /// </summary>
    Enemy lastEnemy {
        get {
            if (enemies.Count > 0) {
                return enemies[enemies.Count - 1];
            } else {
                return null;
            }
        }
    }

    int lineNo;
    /// <summary>
    /// Blocks two specials in a row and makes SetupNextEnemy place another enemy right after a
    /// special.
    /// </summary>
    bool justPlacedSpecial;

    public bool blazeMode {
        get {
            return gameDirector.blazeMode;
        }
    }

    public void PlayRubberEffect() {
        audioDirector.PlayAudio(rubberEffect);
    }

    public void PlayKickEffect() {
        audioDirector.PlayAudio(enemyKickEffect);
    }

    public void PlayRepelEffect() {
        audioDirector.PlayAudio(repelEffect);
    }

    /// <summary>
    /// Components are fetched before the active check. An inactive director returns without
    /// creating lists or spawning anything.
    /// </summary>
    public void Init(GameDirector m) {
		enemyTypes = GetComponent<EnemyTypes>();
		tutorialDirector = GetComponent<EnemyTutorialDirector>();

		if(!this.gameObject.activeSelf) {
            return;
        }

        gameDirector = m;

        Debug.Log(gameDirector.storage.GetAverageScore());

        // Shifts every later type lookup by an amount derived from the average score.
        scoreOffset = enemyTypes.GetScoreOffset(gameDirector.storage.GetAverageScore());
        grid = m.grid;
        ball = m.ballController;
        playerDirector = m.playerDirector;
        audioDirector = m.mainDirector.audioDirector;

		tutorialDirector.Init(m);
		enemyTypes.Init();
		enemyTypes.currentModelType = m.currentEnemyModelType;
        // Later spawns use the enemy model list for the newly chosen model type.
        enemyTypes.onModelTypeChange += OnModelTypeChange;

        enemies = new List<Enemy>();
        specialEnemies = new List<Enemy>();
        enemyModels = m.modelController.GetEnemyModelList(enemyTypes.currentModelType);
        lineNo = 0;
        LoadTextures();

        // Initialize comes before the spawn loop because SetupNextEnemy does nothing while
        // initialized is false.
        Initialize();
        for (int i = 0; i < 12; i++) {
            SetupNextEnemy();
        }
    }

    /// <summary>
    /// Builds one TextureSet per configured model type, with a head texture and ramps keyed light,
    /// dark and blonde (the rampPreface plus a suffix). All sets share the jersey sprites.
    /// Dictionary.Add throws if the same model type appears twice in the list.
    /// </summary>
    void LoadTextures() {
        MainTextureDirector m = gameDirector.mainDirector.mainTextureDirector;
        List<EnemyTextureSet> eSet = m.enemyTextureSet;
        Sprite[] jerseySprites = Resources.LoadAll<Sprite>(m.playerJerseyNumberSet);
        for (int i = 0; i < eSet.Count; i++) {
            TextureSet t = new TextureSet();
            t.headTexture = Resources.Load(eSet[i].mainTexture) as Texture2D;
            t.headRamps.Add("light", Resources.Load(eSet[i].rampPreface + "_light") as Texture2D);
            t.headRamps.Add("dark", Resources.Load(eSet[i].rampPreface + "_dark") as Texture2D);
            t.headRamps.Add("blonde", Resources.Load(eSet[i].rampPreface + "_blonde") as Texture2D);
            t.jerseyNumbers = jerseySprites;
            enemyTextures.Add(eSet[i].modelType, t);
        }
    }

    void OnModelTypeChange(string t) {
        enemyModels = gameDirector.modelController.GetEnemyModelList(t);
    }

    public void OnBlazeMode(bool b) {
        if (b) {
            ConvertEnemiesToCoins();
        } else {
            ConvertBackToEnemies();
        }
    }

    public void ConvertEnemiesToCoins() {
        for (int i = 0; i < enemies.Count; i++) {
            enemies[i].MakeCoin(coinModel);
        }
        for (int i = 0; i < specialEnemies.Count; i++) {
            specialEnemies[i].MakeCoin(coinModel);
        }

        for (int i = 0; i < goalies.Count; i++) {
            goalies[i].MakeCoin(coinModel);
        }
    }

    /// <summary>
    /// Makes every enemy in all three lists blink.
    /// </summary>
    public void ShowDeactivation() {
        for (int i = 0; i < enemies.Count; i++) {
            enemies[i].StartBlinking();
        }
        for (int i = 0; i < specialEnemies.Count; i++) {
            specialEnemies[i].StartBlinking();
        }

        for (int i = 0; i < goalies.Count; i++) {
            goalies[i].StartBlinking();
        }
    }

    public void ConvertBackToEnemies() {
        for (int i = 0; i < enemies.Count; i++) {
            enemies[i].BackFromCoin();
        }
        for (int i = 0; i < specialEnemies.Count; i++) {
            specialEnemies[i].BackFromCoin();
        }

        for (int i = 0; i < goalies.Count; i++) {
            goalies[i].BackFromCoin();
        }
    }

    /// <summary>
    /// Regular enemies go distanceZ rows past the last regular one. With distanceZOffset 10 and
    /// distanceZ 5, z runs 10, 15, 20. A tutorial enemy takes priority. Otherwise a special is
    /// placed on the last regular enemy's row, and the recursive call then adds the next enemy at
    /// once; justPlacedSpecial stops it from picking a second special. An EMPTY tutorial step still
    /// spawns a normal enemy, keeping the spacing, but deactivates it.
    /// </summary>
    public void SetupNextEnemy() {
        if (!initialized) {
            return;
        }

        Enemy e = null;
        int eIndex = enemyPosIndex + scoreOffset;
        bool isSpecialAvailable = enemyTypes.HasSpecialOnLine(eIndex, lineNo);
        // Random.Range with ints excludes the upper bound, so x is a valid column from 0 to totalX
        // - 1. The z of 0 is overwritten below.
        GridPosition enemyPos = new GridPosition(Random.Range(0, grid.properties.totalX), 0);

        if (lastEnemy == null) {
            enemyPos.z = distanceZOffset;
        } else {
            enemyPos.z = lastEnemy.movementController.gridPosition.z + distanceZ;
        }

        int custXPos = tutorialDirector.CustomXPosition();
        if (custXPos > -1) {
            enemyPos.x = custXPos;
        }

        GameObject tutorialEnemy = tutorialDirector.GetNextEnemy();

        bool b_tutorialEnemy = false;

        if (tutorialEnemy != null && tutorialEnemy.name != "EMPTY") {
            e = Instantiate(tutorialEnemy).GetComponent<Enemy>();
            enemies.Add(e);
            b_tutorialEnemy = true;
        } else if (isSpecialAvailable && !justPlacedSpecial) {
            e = Object.Instantiate(enemyTypes.GetSpecialEnemy(eIndex, eIndex)).GetComponent<Enemy>();
            if (lastEnemy) {
                enemyPos.z = lastEnemy.movementController.gridPosition.z;
            }
            specialEnemies.Add(e);
            justPlacedSpecial = true;
        } else {
            e = Object.Instantiate(enemyTypes.GetCurrentType(eIndex)).GetComponent<Enemy>();
            enemies.Add(e);
            lineNo++;
            justPlacedSpecial = false;
        }

        if (e != null) {
            e.transform.parent = transform;
            e.transform.localPosition = Vector3.zero;
            e.Init(this, grid);
            // Tutorial enemies keep their prefab look. The others need an enemyTextures entry for
            // their model type, or the dictionary lookup throws.
            GameObject eModel = enemyModels.GetEnemyModel(e.enemyModelController.modelType);
            if (b_tutorialEnemy) {
                e.modelController.SetNewModel(eModel);
            } else {
                e.modelController.SetNewModel(eModel, enemyTextures[e.enemyModelController.modelType]);
            }
            e.PlaceEnemy(enemyPos);
            if (tutorialEnemy != null && tutorialEnemy.name == "EMPTY") {
                e.gameObject.SetActive(false);
            }
            // Enemies spawned during blaze mode become coins at once.
            if (gameDirector.blazeMode) {
                e.MakeCoin(coinModel);
            }
        }
        // Tutorial steps don't advance the type index.
        if (!tutorialDirector.IsThisATutorialStep()) {
            enemyPosIndex++;
        }
        if (justPlacedSpecial) {
            SetupNextEnemy();
        }
        tutorialDirector.TakeNextStep();
    }

    /// <summary>
    /// Regular enemies within distanceZ rows of the goal, on either side, are destroyed, and those
    /// beyond the goal (dZ &gt; 0) are replaced. Destroy is deferred to the end of the frame, so
    /// the destroyed enemies stay in the lists while these loops run. Enemies appended by
    /// SetupNextEnemy are visited too, because Count is read on every pass.
    /// </summary>
    public void PlaceGoalKeeper(Goal g) {
        if (!initialized) {
            return;
        }

        GridPosition gPos = g.position;
        for (int i = 0; i < enemies.Count; i++) {
            int dZ = enemies[i].movementController.gridPosition.z - gPos.z;
            int absZ = Mathf.Abs(dZ);
            if (absZ < distanceZ) {
                PlaceEnemyInVoid(enemies[i]);
                if (dZ > 0) {
                    SetupNextEnemy();
                }
            }
        }
        // Here dZ is goal minus enemy, the opposite sign of the loop above. Enemies within
        // distanceZ are replaced. Beyond that, up to three times distanceZ, sliders are reset
        // three times distanceZ from the goal on their own side, chargers are pushed distanceZ
        // further away and the rest are replaced. With distanceZ 4 and dZ 10, a slider is moved,
        // not removed.
        for (int i = 0; i < specialEnemies.Count; i++) {
            int dZ = gPos.z - specialEnemies[i].movementController.gridPosition.z;
            int rangeZ = distanceZ;
            if (dZ > 0) {
                rangeZ = distanceZ * 3;
            }
            else {
                rangeZ = distanceZ * 3;
            }
                if (Mathf.Abs(dZ) <= distanceZ) {
                    PlaceEnemyInVoid(specialEnemies[i]);
                    SetupNextEnemy();
                } else if (Mathf.Abs(dZ) <= rangeZ) {
                    if (specialEnemies[i].enemyModelController.modelType == EnemyModelType.SLIDER) {
                        GridDirection d = GridDirection.UP;
                        if (dZ > 0) {
                            d = GridDirection.DOWN;
                        }
                        EnemySlider sld = (specialEnemies[i] as EnemySlider);
                        specialEnemies[i].movementController.SetPosition(grid.GetNextGridPosition(gPos, d, distanceZ * 3));
                        sld.hasFoundClosest = false;
                    } else if (specialEnemies[i].enemyModelController.modelType == EnemyModelType.CHARGER) {
                        GridDirection d = GridDirection.UP;
                        if (dZ > 0) {
                            d = GridDirection.DOWN;
                        }
                        specialEnemies[i].movementController.SetPosition(grid.GetNextGridPosition(specialEnemies[i].movementController.gridPosition, d, distanceZ));
                    } else {
                        PlaceEnemyInVoid(specialEnemies[i]);
                        SetupNextEnemy();
                    }
                }
        }

        ReallyPlaceGoalKeeper(gPos);
    }

    /// <summary>
    /// The goalkeeper stands two rows before the goal at a random column. A tutorial keeper uses
    /// column 2 and its prefab look. Otherwise the type is chosen from the current score.
    /// </summary>
    void ReallyPlaceGoalKeeper(GridPosition goalPos) {
        if (!initialized) {
            return;
        }
        int lastScore = gameDirector.score;
        GridPosition gkPos = goalPos;
        gkPos.x = Random.Range(0, grid.properties.totalX);
        gkPos.z = gkPos.z - 2;

        GameObject tutorialGK = tutorialDirector.GetTutorialGoalKeeper();

        Enemy gk = null;
        if (tutorialGK != null) {
            gk = Instantiate(tutorialGK).GetComponent<Enemy>();
            gkPos.x = 2;
        } else {
            gk = Object.Instantiate(enemyTypes.GetGoalKeeper(lastScore)).GetComponent<Enemy>();
        }
        gk.transform.parent = transform;
        gk.transform.localPosition = Vector3.zero;
        gk.Init(this, grid);
        GameObject gkModel = enemyModels.GetEnemyModel(gk.enemyModelController.modelType);
        if (tutorialGK != null) {
            gk.modelController.SetNewModel(gkModel);
        } else {
            gk.modelController.SetNewModel(gkModel, enemyTextures[gk.enemyModelController.modelType]);
        }
        gk.PlaceEnemy(gkPos);
        if (gameDirector.blazeMode) {
            gk.MakeCoin(coinModel);
        }
        goalies.Add(gk);
    }

    /// <summary>
    /// Stops the enemy's and its mover's coroutines so nothing moves before the deferred Destroy.
    /// Removal from the list happens in Enemy.OnDestroy.
    /// </summary>
    void PlaceEnemyInVoid(Enemy e) {
        e.StopAllCoroutines();
        e.movementController.StopAllCoroutines();
        GameObject.Destroy(e.gameObject);
    }

    /// <summary>
    /// Chasers are removed. Other enemies are placed again on their current cell, which starts a
    /// new action loop with a fresh random delay.
    /// </summary>
    void ResetEnemy(Enemy e) {
        if (e.isGaandu) {
            PlaceEnemyInVoid(e);
        } else {
            e.PlaceEnemy(e.movementController.gridPosition);
        }
    }

    public void ResumeEnemies() {
        RunForAll(ResetEnemy);
    }

    void CelebrateEnemy(Enemy e) {
        e.Celebrate();
    }

    void StopGaandu(Enemy e) {
        e.StopGandu();
    }

    public void StopAllGandus() {
        RunForAll(StopGaandu);
    }

    /// <summary>
    /// Each enemy's Celebrate also stops its coroutines, freezing play after the game director is
    /// told.
    /// </summary>
    public void GameOver(bool ltg) {
        gameDirector.GameOver(ltg);
        RunForAll(CelebrateEnemy);
    }

	/// <summary>
	/// Compares only z. With recycleZ 10 and camera z 50, an enemy at z 39 (11 behind) is
	/// destroyed. The lists shrink later, in OnDestroy.
	/// </summary>
	public void UpdateUnits(Vector3 camPosition) {
        for (int i = 0; i < enemies.Count; i++) {
            if (camPosition.z - enemies[i].transform.position.z > recycleZ) {
                GameObject.Destroy(enemies[i].gameObject);
            }
        }
        for (int i = 0; i < specialEnemies.Count; i++) {
            if (camPosition.z - specialEnemies[i].transform.position.z > recycleZ) {
                GameObject.Destroy(specialEnemies[i].gameObject);
            }
        }
        for (int i = 0; i < goalies.Count; i++) {
            if (camPosition.z - goalies[i].transform.position.z > recycleZ) {
                GameObject.Destroy(goalies[i].gameObject);
            }
        }
    }

    /// <summary>
    /// Visits regular enemies, then specials, then goalies.
    /// </summary>
    public void RunForAll(RunFunctionForEnemy F) {
        for (int i = 0; i < enemies.Count; i++) {
            F(enemies[i]);
        }
        for (int i = 0; i < specialEnemies.Count; i++) {
            F(specialEnemies[i]);
        }
        for (int i = 0; i < goalies.Count; i++) {
            F(goalies[i]);
        }
    }

    public void ActivateShields() {
        RunForAll(ActivateShieldOnEnemy);
    }

    public void ActivateBounce() {
        RunForAll(ActivateBounceOnEnemy);
    }

    /// <summary>
    /// The ice sound plays once for the whole group, not once per enemy.
    /// </summary>
    public void ActivateFreeze() {
        audioDirector.PlayAudio(iceEffect);
        RunForAll(ActivateFreezeOnEnemy);
    }

    public void ActivateBlur() {
        RunForAll(ActivateBlurOnEnemy);
    }

    public void ActivateParachute() {

    }

    public void OnDeactiveFrezze() {
        audioDirector.PlayAudio(iceEffect);
    }

    public void DeactivateBuffs() {
        RunForAll(DeactivateBuffOnEnemy);
    }

    void DeactivateBuffOnEnemy(Enemy e) {
        e.DeactivateBuffs();
    }

    void ActivateBounceOnEnemy(Enemy e) {
        e.ActivateBounce(true);
    }

    void ActivateShieldOnEnemy(Enemy e) {
        e.ActivateShield(true);
    }

    void ActivateBlurOnEnemy(Enemy e) {
        e.ActivateBlur(true);
    }

    void ActivateFreezeOnEnemy(Enemy e) {
        e.ActivateFreeze(true);
    }
}
