/*
 * Builds and runs the chain of own players the ball is passed along. Init loads textures, wires
 * the helper components, builds ten lines ahead and lays ground markers for stored scores. Each
 * new line comes from SetupNextPlayer, which places either a goal on every goalRepeatLine-th line
 * or a player a fixed number of rows beyond the last one; a player is linked into the nextPlayer
 * chain and may bring an off-grid star player with a dugout. Ball callbacks drive play: reaching a
 * destination spawns lines and adds score, leaving a line highlights the guide, and control moves
 * along the chain or back one step. Switching in a star reskins players for buffs until they are
 * deactivated, and UpdateUnits destroys objects far behind the camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using DG.Tweening;

[RequireComponent(typeof(PlayerActions))]
[RequireComponent(typeof(PlayerTypes))]
[RequireComponent(typeof(PlayerInput))]
public class PlayerDirector : MonocleBehaviour
{
    /// <summary>
    /// Row spacing, in grid rows, between one placed player and the next; it is doubled when a line
    /// is skipped for a goal.
    /// </summary>
    public int distanceZ;
    /// <summary>
    /// Line counter checked against goalRepeatLine, the star spawn limits, the coin rule and the
    /// tutorial; Init resets it to 1.
    /// </summary>
    [HideInInspector]
    public int totalIndex = 1;

    [HideInInspector]
    public GameDirector gameDirector;
    private GridDirector grid;

    /// <summary>
    /// Model set for the current model type; OnModelTypeChange replaces it when the type changes.
    /// </summary>
    private PlayerModelList playerModels;
    private List<KeyUnitPair> goalModels;
    [HideInInspector]
    public PlayerTypes playerTypes;
    [HideInInspector]
    public PlayerActions playerActions;


    /// <summary>
    /// Passed to the ball once in Init.
    /// </summary>
    public GridPoint ballOffset;
    /// <summary>
    /// World distance behind the camera on z beyond which UpdateUnits destroys objects.
    /// </summary>
    public float recycleZ;

    private Ball ball;

    /// <summary>
    /// Players in spawn order; the last entry is lastPlayer, and each earlier one points to the
    /// next through nextPlayer.
    /// </summary>
    [HideInInspector]
    public List<Player> players;
    [HideInInspector]
    public List<StarPlayer> starPlayers;
    public List<GameObject> helperLinesList;
    [HideInInspector]
    public List<Goal> goals;

    /// <summary>
    /// Player whose line the ball is on; oldPlayer keeps the one before the last hand-off so
    /// control can be given back.
    /// </summary>
    public Player currentPlayer;
    public Player oldPlayer;

    /// <summary>
    /// A goal replaces a player on each line whose index is a multiple of this; it must not be
    /// zero, since it is used as a modulo divisor.
    /// </summary>
    public int goalRepeatLine;

    public GameObject goalPrefab;
    public GameObject helperLine;
    private GameObject helperLineParent;
    public GameObject playerDugoutPrefab;
    public GameObject starTutorialPrefab;

    public GameObject currentPlayerOverlayPrefab;

    private List<GameObject> groundTextList = new List<GameObject>();
    private List<GameObject> playerDugouts;
    private GameObject dugoutHolder;
    private Transform currentPlayerOverlay;
    private Sequence helperLineSeq;

    public UX_GroundText groundTextPrefab;

    [HideInInspector]
    public PlayerTutorialDirector tutorialDirector;

    private TextureSet playerTextures = new TextureSet();

    /// <summary>
    /// Most recently added player, or null before the first one. Placement code relies on it still
    /// being the previous line when a new player is positioned.
    /// </summary>
    public Player lastPlayer
    {
        get
        {
            if (players.Count > 0)
                return players[players.Count - 1];
            else
                return null;
        }
    }

    /// <summary>
    /// True between reaching a destination and leaving the line; Update turns blaze mode off only
    /// while this holds.
    /// </summary>
    private bool isOnLine = false;
    /// <summary>
    /// Set in Init; OnBallEnterNewLine clears it the first time it is called.
    /// </summary>
    private bool isFirstLine = true;
    /// <summary>
    /// Average repeat interval of the star types plus a delay that depends on how many types there
    /// are; zero disables star spawning in SetupNextPlayer.
    /// </summary>
    private int starSpawnLines;
    /// <summary>
    /// Random jitter added to spawnLinesTotal for the next star spawn, redrawn after each spawn.
    /// </summary>
    private int variance;
    /// <summary>
    /// Running line index at which the next star player is due; it grows by starSpawnLines after
    /// each spawn.
    /// </summary>
    private int spawnLinesTotal;

    //Events
    public event OnBallEnterLine onBallEnterNewLine;

    [HideInInspector]
    public CoinsDirector coinsDirector;

    /// <summary>
    /// Caches sibling components. PlayerActions and PlayerTypes are guaranteed by RequireComponent;
    /// PlayerTutorialDirector is fetched without that guarantee.
    /// </summary>
    private void Awake()
    {
        playerTypes = GetComponent<PlayerTypes>();
        playerActions = GetComponent<PlayerActions>();
        tutorialDirector = GetComponent<PlayerTutorialDirector>();
    }

    /// <summary>
    /// Must run before anything else here, because it sets gameDirector, grid, ball and the lists
    /// that the spawn, callback and Update code read. Textures and model lists are loaded and
    /// playerActions is initialised before the first SetupNextPlayer, and players is created before
    /// the ten lines are added to it.
    /// </summary>
    public void Init(GameDirector m)
    {
        gameDirector = m;
        LoadTextures();

        createStarPlayers = m.mainDirector.activeStarPlayer;

        grid = m.grid;
        tutorialDirector.Init(m);

        goalModels = m.modelController.goalModels;
        

        ball = m.ballController;
        ball.SetOffset(ballOffset);

        playerTypes.Init(m);
        playerTypes.currentModelType = m.currentPlayerModelType;
        playerTypes.onModelTypeChange += OnModelTypeChange;

        playerActions.Init(this, ball, grid);

        helperLinesList = new List<GameObject>();

        totalIndex = 1;
        players = new List<Player>();
        playerModels = m.modelController.GetPlayerModelList(playerTypes.currentModelType);

        helperLineParent = new GameObject("HelperLines");
        helperLineParent.transform.parent = this.gameObject.transform;
        coinsDirector = gameDirector.coinsDirector;

        playerDugouts = new List<GameObject>();
        dugoutHolder = new GameObject("DugoutHolder");
        dugoutHolder.transform.SetParent(this.transform);

        Initialize();

        // Averages repeatLines over all star types with integer division. For example, two types
        // with 20 and 31 give 51 / 2 = 25, and the delay for a count of two is then added.
        starSpawnLines = 0;
        for (int i = 0; i < playerTypes.starPlayers.Count; i++)
            starSpawnLines += playerTypes.starPlayers[i].GetComponent<StarPlayer>().repeatLines;
        if (playerTypes.starPlayers.Count > 0)
            starSpawnLines = starSpawnLines / playerTypes.starPlayers.Count;

        if(playerTypes.starPlayers.Count == 1)
            starSpawnLines += playerTypes.addDelayStar1;
        else if(playerTypes.starPlayers.Count == 2)
            starSpawnLines += playerTypes.addDelayStar2;

        spawnLinesTotal = starSpawnLines;
        // Random.Range with ints excludes the upper bound, so a variance of 3 yields -3 to 2.
        variance = Random.Range(-playerTypes.starSpawnLineVariance, playerTypes.starSpawnLineVariance);

        // Builds ten lines ahead so the chain already has nextPlayer links before play starts.
        for (int i = 0; i < 10; i++)
            SetupNextPlayer();
        tutorialDirector.ShowSwipeUp();

        SetupScoreLines();

        isFirstLine = true;
    }

    public bool GameStart()
    {
        playerActions.GameStart();
        return true;
    }

    /// <summary>
    /// Loads textures by path from Resources; a missing asset gives null through the as cast rather
    /// than an exception. The head gets three ramp variants, and jersey and shorts get two each.
    /// </summary>
    private void LoadTextures()
    {
        MainTextureDirector textures = gameDirector.mainDirector.mainTextureDirector;
        string jerseyPath = textures.jerseyTexture;
        string headPath = textures.headTexture;
        string shortPath = textures.shortTexture;
        string headName = textures.headName;
        string jerseyName = textures.jerseyName;
        string shortName = textures.shortName;

        playerTextures.headTexture = Resources.Load(headPath) as Texture2D;
        playerTextures.jerseyTexture = Resources.Load(jerseyPath) as Texture2D;
        playerTextures.shortTexture = Resources.Load(shortPath) as Texture2D;

        playerTextures.headRamps.Add("light", Resources.Load(headName + "_light") as Texture2D);
        playerTextures.headRamps.Add("dark", Resources.Load(headName + "_dark") as Texture2D);
        playerTextures.headRamps.Add("blonde", Resources.Load(headName + "_blonde") as Texture2D);
        playerTextures.jerseyRamps.Add("light", Resources.Load(jerseyName + "_light") as Texture2D);
        playerTextures.jerseyRamps.Add("dark", Resources.Load(jerseyName + "_dark") as Texture2D);

        playerTextures.shortRamps.Add("light", Resources.Load(shortName + "_light") as Texture2D);
        playerTextures.shortRamps.Add("dark", Resources.Load(shortName + "_dark") as Texture2D);

        playerTextures.jerseyNumbers = Resources.LoadAll<Sprite>(textures.playerJerseyNumberSet);

    }

    /// <summary>
    /// Reads through to the game director's flag, so a change made there is seen here at once.
    /// </summary>
    [HideInInspector]
    public bool blazeMode
    {
        get
        {
            return gameDirector.blazeMode;
        }
    }

    #region BUFFS

    /// <summary>
    /// A goal is worth 5 on top of the per-line points that OnBallReachedDestination adds.
    /// </summary>
    public void ScoreGoal()
    {
        gameDirector.score += 5;
        playerActions.ScoreGoal();
    }

    #endregion
    /// <summary>
    /// Subscribed in Init. Only players placed afterwards use the new list; existing players keep
    /// their models.
    /// </summary>
    private void OnModelTypeChange(string t)
    {
        playerModels = gameDirector.modelController.GetPlayerModelList(t);
    }

    /// <summary>
    /// Returns the position of the first player in list order whose z differs from p.z by less than
    /// range, which is not necessarily the nearest one, or null if none does. With range 1 only a
    /// player on the same row matches.
    /// </summary>
    public GridPosition GetClosestPlayer(GridPosition p, int range)
    {
        for (int i = 0; i < players.Count; i++)
        {
            GridPosition gp = players[i].movementController.gridPosition;
            int distance = Mathf.Abs(gp.z - p.z);
            if (distance < range)
            {
                return gp;
            }
        }

        return null;
    }

    /// <summary>
    /// Moves every player and star player flagged off the line one row DOWN, then resets the
    /// actions and clears givingControlBack so the next destination callback spawns lines again.
    /// </summary>
    public void GetPlayersOnTheLine()
    {
        for (int i = 0; i < players.Count; i++)
        {
            if (players[i].isOffTheLine)
            {
                players[i].movementController.Move(GridDirection.DOWN, 1);
            }
        }

        for (int i = 0; i < starPlayers.Count; i++)
        {
            if (starPlayers[i].isOffTheLine)
            {
                starPlayers[i].movementController.Move(GridDirection.DOWN, 1, null, false);
            }
        }

        playerActions.Reset();
        givingControlBack = false;
    }
    

    /// <summary>
    /// Only consumes the first call after Init by clearing isFirstLine; later calls do nothing.
    /// </summary>
    public void OnBallEnterNewLine()
    {
        if (isFirstLine)
        {
            isFirstLine = false;
            return;
        }
    }

    /// <summary>
    /// Set by GiveControlBackToPreviousPlayer. While it is true, OnBallReachedDestination spawns no
    /// lines, raises no events and scores no goal, and then clears it.
    /// </summary>
    private bool givingControlBack = false;

    /// <summary>
    /// Called with the number of lines the ball advanced. Each line spawns one player line, one
    /// enemy, a tutorial step and the onBallEnterNewLine event, which keeps the lines built ahead
    /// in front of the ball. Score rises by count in every case, so count 2 with isGoal gives 2 + 5
    /// = 7, while after a give-back it gives 2.
    /// </summary>
    public void OnBallReachedDestination(int count, bool isGoal = false)
    {
        for (int i = 0; i < count; i++)
        {
            if (givingControlBack)
                continue;

            SetupNextPlayer();
            gameDirector.enemyDirector.SetupNextEnemy();
            tutorialDirector.EnterNewLine();

            if (onBallEnterNewLine != null)
                onBallEnterNewLine();
        }

        isOnLine = true;

        if (isGoal && !givingControlBack)
        {
            ScoreGoal();
        }

        givingControlBack = false;


        gameDirector.score += count;

    }

    /// <summary>
    /// Stops the enemies and highlights the current player's helper line; clearing isOnLine blocks
    /// the blaze turn-off in Update.
    /// </summary>
    public void OnBallExitLine()
    {
        gameDirector.enemyDirector.StopAllGandus();
        tutorialDirector.ExitLine();
        HighlightHelper();
        isOnLine = false;
    }

    /// <summary>
    /// Does nothing before the first hand-off, when oldPlayer is still null.
    /// </summary>
    public void GiveControlBackToPreviousPlayer()
    {
        if (oldPlayer != null) //! first time
        {
            currentPlayer = oldPlayer;
            givingControlBack = true;
        }
    }

    /// <summary>
    /// Requires currentPlayer.nextPlayer, which the lines built ahead supply. The shield moves from
    /// the old player to the new one, and hasStar is recomputed here, which HasStarPlayer and
    /// SwitchWithStarPlayer depend on.
    /// </summary>
    public void GiveControlToNextPlayer()
    {
        oldPlayer = currentPlayer;
        oldPlayer.RemoveShield();

        currentPlayer = currentPlayer.nextPlayer;
        currentPlayer.AddShield();

        hasStar = IsOnStarPlayerLine();
        if (hasStar)
        {
            OnEnterStarLine();
        }
        else
        {
        }
    }



    private void OnEnterStarLine()
    {
    }

    /// <summary>
    /// Compares rows only; which side of the pitch the star is on is checked later in
    /// HasStarPlayer.
    /// </summary>
    private bool IsOnStarPlayerLine()
    {
        for (int i = 0; i < starPlayers.Count; i++)
        {
            if (starPlayers[i].movementController.gridPosition.z == currentPlayer.movementController.gridPosition.z)
            {
                return true;
            }
        }

        return false;
    }

    public void GameOver()
    {
        playerActions.GameOver();
    }

    
    /// <summary>
    /// Adds one line: a goal when totalIndex is a positive multiple of goalRepeatLine, otherwise a
    /// player. The goal branch calls itself with skipLine, so a player it places sits 2 * distanceZ
    /// past the last one and leaves the goal's row clear; the goalkeeper is placed after that call.
    /// </summary>
    void SetupNextPlayer(bool skipLine = false)
    {
        if(totalIndex > 0 && totalIndex % goalRepeatLine == 0)
        {
            Goal g = Instantiate(goalPrefab).GetComponent<Goal>();
            g.Init(this, grid, gameDirector.cameraDirector);
            g.transform.parent = this.transform;
            g.transform.localPosition = Vector3.zero;

            PlaceGoalWithModel(g);
          

            goals.Add(g);

            SetupNextPlayer(true);
            gameDirector.enemyDirector.PlaceGoalKeeper(g);

        }
        else
        {
            // Placement runs before players.Add, so lastPlayer is still the previous line when the
            // new position is computed.
            Player p = Instantiate(playerTypes.GetCurrentType()).GetComponent<Player>();
            p.Init(this, grid, playerActions);
            p.transform.parent = this.transform;
            p.transform.localPosition = Vector3.zero;

            // The first player created becomes the current one and gets the overlay that Update
            // keeps under it.
            if (currentPlayer == null)
            {
                currentPlayer = p;

                if(currentPlayerOverlay == null)
                {
                    currentPlayerOverlay = Instantiate(currentPlayerOverlayPrefab).GetComponent<Transform>();
                    currentPlayerOverlay.SetParent(this.transform);

                    currentPlayerOverlay.localPosition = grid.GetWorldPoint(currentPlayer.movementController.gridPosition);
                }

            }

            // Links the previous tail to the new player; GiveControlToNextPlayer follows this
            // link.
            if (players.Count > 0)
            {
                players[players.Count - 1].nextPlayer = p;
            }

            PlacePlayerWithModel(p, skipLine);

           
            players.Add(p);

            DrawHelperLine(p.transform);

            // Stars appear only when enabled, after the initial delay lines and outside the
            // tutorial. For example, with starSpawnLines 25, spawnLinesTotal 25 and variance -2, a
            // star is added once totalIndex reaches 23, and the next is due at 50 plus a new
            // variance.
            if (createStarPlayers && (totalIndex > playerTypes.initialDelayLines && !gameDirector.isTutorial))
            {
                int limit = spawnLinesTotal + variance;
                if (starSpawnLines > 0 && totalIndex >= limit && limit > 0)
                {
                    GameObject starPlayer = null;
                    SetStarPlayer(p, skipLine);
                    spawnLinesTotal += starSpawnLines;
                    variance = Random.Range(-playerTypes.starSpawnLineVariance, playerTypes.starSpawnLineVariance);
                }
            }
        }

        tutorialDirector.NextStep();
    }

    /// <summary>
    /// Clones oldPlayer when it is given, otherwise a type picked by playerTypes. Returns the
    /// prefab used, or null when there is no last player or nothing could be instantiated. It is
    /// called after players.Add, so lastPlayer here is p itself.
    /// </summary>
    GameObject SetStarPlayer(Player p, bool skipLine = false, GameObject oldPlayer = null)
    {
        if (lastPlayer == null)
            return null;

        GameObject playerToSpawn = null;
        StarPlayer newP = null;

        if (oldPlayer != null)
        {
            newP = Instantiate(oldPlayer).GetComponent<StarPlayer>();
            playerToSpawn = oldPlayer;
        }


        else
        {
            playerToSpawn = playerTypes.GetStarPlayer();
            if (playerToSpawn != null)
                newP = Instantiate(playerToSpawn).GetComponent<StarPlayer>();
        }


        if (newP == null)
        {
            return null;
        }
        newP.Init(this, grid, playerActions);
        newP.transform.parent = this.transform;
        newP.transform.localPosition = Vector3.zero;

        newP.nextPlayer = p;
        PlaceStarPlayerWithModel(newP, skipLine);
        starPlayers.Add(newP);
        return playerToSpawn;
    }

    private bool oneSide;

    void PlaceStarPlayerWithModel(StarPlayer p, bool skipLine = false)
    {
        GameObject m = playerModels.GetPlayerModel(p.playerModelController.modelType);

        p.modelController.SetNewModel(m, null);

        // Columns -1 and totalX lie just outside the 0 to totalX - 1 range used for normal
        // players, so stars stand beside the pitch. Range(0, 100) > 50 holds for 51 to 99, so -1
        // is chosen 49 times in 100.
        int x = Random.Range(0, 100) > 50 ? -1 : grid.properties.totalX;
        oneSide = !oneSide;
        int distance = distanceZ;
        if(skipLine)
            distance = distanceZ * 2;

        GridPosition position = grid.GetNextGridPosition(lastPlayer.movementController.gridPosition, GridDirection.DOWN, distance);
        position.x = x;
        p.movementController.SetPosition(position.x, position.z, true);

        SetBenchModel(p);
    }

    /// <summary>
    /// Adds a dugout beside the star, at world x -4 or 4 and two units further in z, turned to face
    /// the pitch; this happens only when a prefab is assigned.
    /// </summary>
    void SetBenchModel(StarPlayer p)
    {
        if (playerDugoutPrefab != null)
        {
            GameObject dugout = Instantiate(playerDugoutPrefab);
            dugout.transform.SetParent(dugoutHolder.transform);

            Vector3 localPos = grid.GetWorldPoint(p.movementController.gridPosition);
            int rotation = -90;
            // A star at x -1 falls on the left, and one at totalX on the right.
            bool left = p.movementController.gridPosition.x < grid.properties.totalX / 2;
            if (left)
            {
                localPos = new Vector3(-4, localPos.y, localPos.z + 2);
                rotation = -90;
            }
            else
            {
                localPos = new Vector3(4, localPos.y, localPos.z + 2);
                rotation = 90;
            }

            dugout.transform.localPosition = localPos;
            dugout.transform.localEulerAngles = new Vector3(0, rotation, 0);
            // The hint is shown while at most four stars have been collected; SwitchWithStarPlayer
            // raises that count. The right-side copy is turned 180 degrees and scaled by -1 on z
            // so it mirrors the left one.
            if (gameDirector.mainDirector.gameStorage.numberOfStarPlayersCollected <= 4)
            {
                //this means show the footnote!
                GameObject tutorial = Instantiate(starTutorialPrefab);
                tutorial.transform.SetParent(dugout.transform);
                if (left)
                {
                    tutorial.transform.localPosition = new Vector3(-1, 0.7f, -2.9f);
                    tutorial.transform.localEulerAngles = Vector3.zero;
                    tutorial.transform.localScale = Vector3.one;
                }
                else
                {
                    tutorial.transform.localPosition = new Vector3(1, 0.7f, -2.9f);
                    tutorial.transform.localEulerAngles = new Vector3(0, 180, 0);
                    tutorial.transform.localScale = new Vector3(1, 1, -1);
                }
            }

            playerDugouts.Add(dugout);
        }
    }

    /// <summary>
    /// Centres the goal at column totalX / 2, distanceZ rows UP from the last player. Find returns
    /// null when no goal model has the current name, and reading .obj then throws.
    /// </summary>
    void PlaceGoalWithModel(Goal g)
    {
        GameObject m = goalModels.Find(x => x.name == playerTypes.currentGoalModelType).obj;

        g.modelController.SetNewModel(m, null);

        int x = grid.properties.totalX / 2;
        GridPosition position = grid.GetNextGridPosition(lastPlayer.movementController.gridPosition, GridDirection.UP, distanceZ);
        position.x = x;
        g.SetPosition(position);
    }

    /// <summary>
    /// In star mode, players take the collected star's model without team textures; otherwise they
    /// take their type's own model with the loaded textures.
    /// </summary>
    void PlacePlayerWithModel(Player p, bool skipLine = false)
    {

        if (gameDirector.starDirector.starPlayerMode == StarMode.NONE)
        {
            GameObject m = playerModels.GetPlayerModel(p.playerModelController.modelType);
            p.modelController.SetNewModel(m, playerTextures);
        }else
        {
            GameObject m = playerModels.GetPlayerModel(currentStarPlayerModel);
            p.modelController.SetNewModel(m, null);
        }

        

        

        // Random x from 0 to totalX - 1, since the int upper bound is excluded; a tutorial x of 0
        // or more overrides it.
        int x = Random.Range(0, grid.properties.totalX);
        int distance = distanceZ;
        if (skipLine)
            distance = 2 * distanceZ;

        int customPosition = tutorialDirector.CustomXPosition();
        if (customPosition > -1)
            x = customPosition;

        if (lastPlayer != null)
        {
            
            GridPosition position = grid.GetNextGridPosition(lastPlayer.movementController.gridPosition, GridDirection.UP, distance);
            position.x = x;
            p.movementController.SetPosition(position);

        }
        else
        {
            // The very first player goes one column left or right of centre at row 0; with totalX
            // 6 that is column 2 or 4.
            x = Random.Range(0, 100) > 50 ? grid.properties.totalX/2 - 1 : grid.properties.totalX / 2 + 1;
            p.movementController.SetPosition(x, 0);
        }

        // Coins go on lines after the second and never on a goal line.
        if (totalIndex > 2 && totalIndex % goalRepeatLine != 0)
            coinsDirector.PlaceCoin(totalIndex, p.movementController.gridPosition);

       
    }

    #region UPDATE AND DESTROY Objects behind the camera
    /// <summary>
    /// Called with the camera position; anything whose z lies more than recycleZ behind it is
    /// destroyed. Helper lines and dugouts are also removed from their lists, looping backwards so
    /// RemoveAt does not shift entries not yet visited.
    /// </summary>
    public void UpdateUnits(Vector3 camPosition)
    {
        //destroy players
        for (int i = 0; i < players.Count; i++)
        {
            if(camPosition.z - players[i].gameObject.transform.position.z > recycleZ)
            {
                Destroy(players[i].gameObject);
            }
        }

        for (int i = 0; i < starPlayers.Count; i++)
        {
            if (camPosition.z - starPlayers[i].gameObject.transform.position.z > recycleZ)
            {
                Destroy(starPlayers[i].gameObject);
            }
        }

        //destroy goals
        for (int i = 0; i < goals.Count; i++)
        {
            if (camPosition.z - goals[i].gameObject.transform.position.z > recycleZ)
            {
                Destroy(goals[i].gameObject);
            }
        }

        //destry helperlines
        for (int i = helperLinesList.Count - 1; i > -1; i--)
        {
            if (camPosition.z - helperLinesList[i].transform.position.z > recycleZ)
            {
                Destroy(helperLinesList[i].gameObject);
                helperLinesList.RemoveAt(i);
            }
                
        }

        for(int i = playerDugouts.Count -1; i > -1; i--)
        {
            if(camPosition.z - playerDugouts[i].transform.position.z > recycleZ)
            {
                Destroy(playerDugouts[i]);
                playerDugouts.RemoveAt(i);
            }
        }

    }

    /// <summary>
    /// Returns the first goal's step result that is not -1, or -1 when no goal is within steps of
    /// p.
    /// </summary>
    public int IsGoalInRange(GridPosition p, int steps)
    {
        for (int i = 0; i < goals.Count; i++)
        {
            int s = goals[i].IsInRange(p, steps);
            if (s > -1)
                return s;
        }

        return -1;
    }

    /// <summary>
    /// Runs the same search as IsGoalInRange but returns the goal's position, or null.
    /// </summary>
    public GridPosition GetGoalInRange(GridPosition p, int steps)
    {
        for (int i = 0; i < goals.Count; i++)
        {
            int s = goals[i].IsInRange(p, steps);
            if (s > -1)
                return goals[i].position;
        }

        return null;
    }

    #endregion

    /// <summary>
    /// Places a flat guide line across the pitch at the player's world z, lifted 0.01 above y 0 and
    /// rotated 90 degrees on x so the sprite lies on the ground.
    /// </summary>
    void DrawHelperLine(Transform t)
    {
        Vector3 position = new Vector3(0, 0.01f, t.position.z);
        GameObject line = Instantiate(helperLine, position, Quaternion.Euler(90, 0, 0));
        line.name = "HelperLine";
        line.transform.parent = helperLineParent.transform;
        SpriteRenderer render = line.GetComponent<SpriteRenderer>();
        helperLinesList.Add(line);
    }

    /// <summary>
    /// Kills any running sequence first so two highlights never overlap; the line is matched to the
    /// current player within one unit of z.
    /// </summary>
    void HighlightHelper()
    {
        if (helperLineSeq != null)
            helperLineSeq.Kill();

        GameObject line = helperLinesList.Find(a => Mathf.Abs(currentPlayer.transform.position.z - a.transform.position.z) < 1);
        if (line != null)
        {
            helperLineSeq = DOTween.Sequence();
        }
    }
    

    /// <summary>
    /// Returns early while the initialized flag is false.
    /// </summary>
    void Update()
    {
        if (!initialized)
            return;

        // A pending turn-off request is honoured only on a line with the ball at rest.
        // turningOffBlaze stops a second coroutine from starting while one is waiting.
        if (blazeMode && isOnLine && gameDirector.turnOffBlaze && !turningOffBlaze && !ball.movementController.isMoving)
        {
            gameDirector.turnOffBlaze = false;
            turningOffBlaze = true;
            StartCoroutine(TurnOffBlaze());
        }

        // Moves the overlay only when the player has moved, placing it 0.1 above the ground and
        // 0.1 behind on z.
        if(currentPlayerOverlay != null && currentPlayer != null && currentPlayer.transform.localPosition != oldPos)
        {
            currentPlayerOverlay.localPosition = new Vector3 (currentPlayer.transform.localPosition.x, 0.1f, currentPlayer.transform.localPosition.z - 0.1f);
            oldPos = currentPlayer.transform.localPosition;
        }
            
    }

    #region STAR PLAYER SWITCH
    /// <summary>
    /// Copied from the main director in Init; when false, no star players are spawned.
    /// </summary>
    public bool createStarPlayers;
    private bool hasStar;
    private bool turningOffBlaze = false;
    /// <summary>
    /// Model of the last star switched in, used for star-mode players and buff reskins.
    /// </summary>
    private PlayerModelType currentStarPlayerModel;
    /// <summary>
    /// The star currently standing in for the current player; cleared when buffs are deactivated.
    /// </summary>
    private StarPlayer inGameStarPlayer;

    private Vector3 overlayOffset = new Vector3(0, 0.1f, 0);
    private Vector3 oldPos = Vector3.zero;

    [HideInInspector]
    public StarPlayer currentStarPlayer;
    
    #endregion

    /// <summary>
    /// Returns false at once unless the last hand-off set hasStar. Otherwise it looks for a star on
    /// the current player's row and on the same half of the pitch, and stores it in
    /// currentStarPlayer. With totalX 6 the half is 3, so a player at x 4 matches a star at x 6,
    /// while a player at x 3 matches neither side.
    /// </summary>
    public bool HasStarPlayer()
    {
        if (hasStar)
        {
            for (int i = 0; i < starPlayers.Count; i++)
            {
                GridPosition sp = starPlayers[i].movementController.gridPosition;
                GridPosition pp = currentPlayer.movementController.gridPosition;

                int half = grid.properties.totalX / 2;

                if (pp.x > half && sp.x > half && pp.z == sp.z || pp.x < half && sp.x < half && pp.z == sp.z)
                {
                    currentStarPlayer = starPlayers[i];
                    return true;

                }
            }
        }

        return false;
    }

    /// <summary>
    /// Needs an earlier true result from HasStarPlayer. The old player is switched out before
    /// currentPlayer is replaced, and the star's model type is stored for later reskins.
    /// </summary>
    public void SwitchWithStarPlayer()
    {
        if (currentStarPlayer == null || !hasStar)
            return;

        currentPlayer.SwitchStarPlayer();
        //enable current player as star player, disable player
        currentPlayer = currentStarPlayer;
        inGameStarPlayer = currentStarPlayer;
        currentStarPlayerModel = currentStarPlayer.playerModelController.modelType;
        currentStarPlayer.SwitchStarPlayer();

        hasStar = false;
        RemoveOtherStarPlayersInRange(100);

        gameDirector.mainDirector.gameStorage.numberOfStarPlayersCollected++;
    }

    /// <summary>
    /// Sends every other star off the pitch, stopping at the first one more than n rows ahead of
    /// the current player. Stars behind give a negative difference and are sent off too.
    /// </summary>
    private void RemoveOtherStarPlayersInRange(int n)
    {
        for (int i = 0; i < starPlayers.Count; i++)
        {
            StarPlayer s = starPlayers[i];
            if (s == inGameStarPlayer)
                continue;
            if (s.movementController.gridPosition.z - currentPlayer.movementController.gridPosition.z > n)
                return;
            s.LeaveTheGround();
        }
    }

    /// <summary>
    /// Waits 0.05 seconds, then clears blaze mode and the guard flag that Update set.
    /// </summary>
    IEnumerator TurnOffBlaze()
    {
        yield return new WaitForSeconds(0.05f);
        gameDirector.blazeMode = false;
        turningOffBlaze = false;
        yield break;
    }

    #region MODEL SWITCH
    /// <summary>
    /// Covers only the players list; callers that need the in-game star handle it separately.
    /// </summary>
    void RunForAll(RunFunctionForPlayer F)
    {
        for (int i = 0; i < players.Count; i++)
            F(players[i]);
    }

    delegate void RunFunctionForPlayer(Player p);

    /// <summary>
    /// Each buff first reskins the player with the stored star model and then switches the buff on.
    /// </summary>
    void ActivateShieldForPlayer(Player p)
    {
        SetNewStarPlayerModel(p);
        p.ActivateShield(true);
    }

    public void ActivateShields()
    {
        RunForAll(ActivateShieldForPlayer);
        if(inGameStarPlayer != null)
        {
            inGameStarPlayer.ActivateShield(true);
            inGameStarPlayer.AddShield();
        }
    }

    void ActivateBounceForPlayer(Player p)
    {
        SetNewStarPlayerModel(p);
        p.ActivateBounce(true);
    }

    public void ActivateBounce()
    {
        RunForAll(ActivateBounceForPlayer);
    }

    void ActivateFreezeForPlayer(Player p)
    {
        SetNewStarPlayerModel(p);
        p.ActivateFreeze(true);
    }

    public void ActivateFreeze()
    {
        RunForAll(ActivateFreezeForPlayer);
    }

    void ActivateBlurForPlayer(Player p)
    {
        SetNewStarPlayerModel(p);
        p.ActivateBlur(true);
    }

    void SetNewStarPlayerModel(Player p)
    {
        GameObject m = playerModels.GetPlayerModel(currentStarPlayerModel);
        p.playerModelController.SetNewModelForStar(m);
    }

    public void ActivateBlur()
    {
        RunForAll(ActivateBlurForPlayer);
        playerActions.ActivateBlur(true);
    }

    void ActivateParachuteForPlayer(Player p)
    {
        SetNewStarPlayerModel(p);
    }

    public void ActivateParachute()
    {
        RunForAll(ActivateParachuteForPlayer);
    }

    /// <summary>
    /// The in-game star is deactivated with the first visited player's model and then cleared, so
    /// later iterations skip it.
    /// </summary>
    void DeactivateBuffForPlayer(Player p)
    {  
        GameObject m = playerModels.GetPlayerModel(p.playerModelController.modelType);
        p.DeactivateBuffs(m, playerTextures);

        if(inGameStarPlayer != null)
        {
            inGameStarPlayer.DeactivateBuffs(m, playerTextures);
            inGameStarPlayer.playerModelController.StopBlinking();
        }

        inGameStarPlayer = null;
        
        p.playerModelController.StopBlinking();
    }

    /// <summary>
    /// Actions are deactivated before every player is restored to its own model and textures.
    /// </summary>
    public void DeactivateBuffs()
    {
        playerActions.DeactivateBuffs();
        RunForAll(DeactivateBuffForPlayer);
    }

    /// <summary>
    /// Starts blinking as a warning before buffs end; DeactivateBuffForPlayer stops it.
    /// </summary>
    void ShowDeactivationForPlayer(Player p)
    {
        p.playerModelController.StartBlinking();
        if(inGameStarPlayer != null)
        {
            inGameStarPlayer.playerModelController.StartBlinking();
        }
     
    }

    public void ShowDeactivation()
    {
        RunForAll(ShowDeactivationForPlayer);

    }
    #endregion

    /// <summary>
    /// Places ground text at rows for the stored high score, today's high score and friends'
    /// scores. Each score s maps to (s / 14) * 10 + s % 14 lines; for example, 30 gives 2 * 10 + 2
    /// = 22, placed at row 22 * distanceZ and pulled back zOffset units in z.
    /// </summary>
    void SetupScoreLines()
    {
        int gridSize = 14;
        int zOffset = 2;

        //PLAYER HIGHSCORE
        int score = gameDirector.mainDirector.gameStorage.PlayerHighScore;
        int horizontalLines = (score / gridSize);
        int remainder = score % gridSize;
        int actualScore = horizontalLines * 10 + remainder;

        // The high score marker appears only when the mapped value exceeds 10.
        if (actualScore > 10)
        {
            var go = Instantiate(groundTextPrefab.gameObject).GetComponent<UX_GroundText>();
            go.transform.SetParent(this.transform);
            Vector3 gPos = grid.GetWorldPoint(grid.GetGridPointAt(0, actualScore * distanceZ));
            go.transform.localPosition = new Vector3(0, 0, gPos.z - zOffset);
            go.Init(gameDirector.languageDirector.GetString("INGAME_HS"));

            go.name = "HIGHSCORE";
            groundTextList.Add(go.gameObject);
        }
        

        int todaysHighScore = gameDirector.mainDirector.gameStorage.todaysHighScore;
        // Today's marker is skipped when today's score is not below the overall high score or is 5
        // or less.
        if (todaysHighScore < score && todaysHighScore > 5)
        {
            int hThreshold = (todaysHighScore / gridSize);
            int remainderT = todaysHighScore % gridSize;
            int actualScoreThreshold = hThreshold * 10 + remainderT;

            var go1 = Instantiate(groundTextPrefab.gameObject).GetComponent<UX_GroundText>();
            go1.transform.SetParent(this.transform);
            Vector3 gPos1 = grid.GetWorldPoint(grid.GetGridPointAt(0, actualScoreThreshold * distanceZ));
            go1.transform.localPosition = new Vector3(0, 0, gPos1.z - zOffset);
            go1.Init(gameDirector.languageDirector.GetString("INGAME_TODAYHS"));
            go1.name = "TODAYS's HIGHSCORE";

            groundTextList.Add(go1.gameObject);
        }


        //Friend's scores

        List<FriendScore> friendScore = gameDirector.mainDirector.leaderBoardsDirector.friendsScore;
        // Nothing more is placed when there are no friend scores.
        if (friendScore == null || friendScore.Count < 1)
            return;
        
        for(int i=0; i < friendScore.Count; i++)
        {
            if(friendScore[i].score > 30)
            {
                long s = friendScore[i].score;
                // Friend scores above 30 get a marker, but one equal to either own score is
                // skipped.
                if (s == score || s == todaysHighScore)
                    continue;

                long hThreshold = (s / gridSize);
                long remainderT = s % gridSize;
                long actualScoreThreshold = (hThreshold * 10 + remainderT);

                var go1 = Instantiate(groundTextPrefab.gameObject).GetComponent<UX_GroundText>();
                go1.transform.SetParent(this.transform);
                // The long result is cast to int before it is scaled by distanceZ.
                Vector3 gPos1 = grid.GetWorldPoint(grid.GetGridPointAt(0, (int)actualScoreThreshold * distanceZ));
                go1.transform.localPosition = new Vector3(0, 0, gPos1.z - zOffset);
               
                go1.Init(friendScore[i].name);

                go1.name = friendScore[i].name +  "SCORE";
                groundTextList.Add(go1.gameObject);
            }
        }
    }
}
