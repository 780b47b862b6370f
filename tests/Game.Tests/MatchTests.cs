// The match (scene "DirectorTest"), started from the main menu's FreePlay button and played through the
// host's input only: swipes, taps, the HUD's buttons, back and application pause.
using System;
using System.Collections.Generic;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Tests drive matches mostly through GameHost input and timed waits, and read state from the
/// directors. The helper loops are capped (5 swipes, 8, 12, 20 or 25 passes, a few seconds of
/// waiting), so a match that stops progressing fails on the next assert instead of hanging.
/// </summary>
public class MatchTests : GameTest
{
    /// <summary>
    /// Looked up again on every use, so it finds the director of the scene loaded now, also after
    /// Home and a new KickOff.
    /// </summary>
    static GameDirector Game { get { return Object.FindObjectOfType<GameDirector>(); } }
    /// <summary>
    /// The player whose turn it is; it changes as passes are received, so read it again after each
    /// step rather than keeping it.
    /// </summary>
    static Player Carrier { get { return Game.playerDirector.currentPlayer; } }
    static Ball Ball { get { return Game.ballController; } }
    /// <summary>
    /// Grid column; the edge test shows it runs from 0 to 4. Row is the grid z, which rises by 7
    /// for each line passed.
    /// </summary>
    static int Col(Actor a) { return a.movementController.gridPosition.x; }
    static int Row(Actor a) { return a.movementController.gridPosition.z; }
    static int Coins { get { return Main.storeDirector.GetCoins(); } }

    /// <summary>A private field of T's, read where no player action shows it.</summary>
    static object Field<T>(T o, string name)
    {
        // The field is looked up on T, the type at the call site (Enemy in Hops,
        // NeoSkyboxController in the skybox test), not on the object's runtime type. A name that
        // isn't found there gives null, and GetValue then throws.
        return typeof(T).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
    }

    /// <summary>The defenders ahead of the ball up to row z, nearest first.</summary>
    static List<Enemy> Ahead(int z)
    {
        var d = Game.enemyDirector;
        // Destroyed enemies test false through Unity's bool conversion and inactive ones are
        // skipped; only rows strictly past the ball and up to z count.
        return d.enemies.Concat(d.specialEnemies).Concat(d.goalies)
            .Where(e => e && e.gameObject.activeSelf && Row(e) > Row(Ball) && Row(e) <= z).OrderBy(Row).ToList();
    }

    /// <summary>FreePlay from the main menu, then waits for the ball to drop in.</summary>
    static void KickOff(string button = "FreePlay")
    {
        // The button must be pressable or the test fails here. Four seconds covers the kick-off
        // until the ball reaches the carrier; the first test sees input turn on between 1.1 and
        // 3.1 seconds after the click.
        Assert.True(GameHost.Click(button));
        GameHost.Wait(4f);
        Assert.True(Carrier.hasBall);
    }

    /// <summary>Swipes the current player sideways to column x.</summary>
    static void MoveTo(int x)
    {
        // At most five swipes, one column each, with 0.15 s for each move to land. A target
        // outside 0..4 ends with the carrier at that edge after five tries.
        for (int i = 0; i < 5 && Col(Carrier) != x; i++)
        {
            GameHost.Swipe(Col(Carrier) < x ? "right" : "left");
            GameHost.Wait(0.15f);
        }
    }

    static void Tap(string button, float wait = 0.6f)
    {
        // The button name is the assert message, so a failure says which button could not be
        // pressed.
        Assert.True(GameHost.Click(button), button);
        GameHost.Wait(wait);
    }

    static void WaitUntil(Func<bool> done, float seconds = 3f)
    {
        // Polls once per host frame and returns on the first true, or when the time runs out,
        // without failing; callers assert what they needed afterwards.
        for (float t = 0; t < seconds && !done(); t += GameHost.Frame) GameHost.Wait(GameHost.Frame);
    }

    /// <summary>A column that no defender up to row z stands in or next to, nearest to x; -1 if none.</summary>
    static int ClearColumn(int z, int x)
    {
        var defenders = Ahead(z);
        // Columns are tried in order of distance from x, ties going to the lower column because
        // OrderBy is stable over 0..4: for x = 2 the order is 2, 1, 3, 0, 4. A column is clear
        // when each defender is more than one grid column away and its world x plus 2 is more than
        // 1.2 from it, which also covers defenders between cells.
        return Enumerable.Range(0, 5).OrderBy(c => Math.Abs(c - x))
            .Where(c => defenders.All(e => Math.Abs(Col(e) - c) > 1 && Math.Abs(e.transform.position.x + 2 - c) > 1.2f))
            .DefaultIfEmpty(-1).First();
    }

    /// <summary>A ground pass (or a double-tap lob) in column c, by default one clear of the defenders: the ball is
    /// dribbled there, kicked, and the receiver steps under it.</summary>
    static void Pass(bool lob = false, int c = -1, int prefer = -1, bool receive = true)
    {
        // A lob skips a line, so its receiver is the player after next.
        Player receiver = lob ? Carrier.nextPlayer.nextPlayer : Carrier.nextPlayer;
        // c is assigned inside the lambda, and the wait retries for up to three seconds until some
        // column is clear. prefer, when given, replaces the receiver's column as the starting
        // point. If no column clears, c stays -1 and MoveTo just swipes left to the edge.
        if (c < 0) WaitUntil(() => (c = ClearColumn(Row(receiver), prefer < 0 ? Col(receiver) : prefer)) >= 0);
        MoveTo(c);
        // Two quick taps make a lob; a swipe up makes a ground pass.
        if (lob) { GameHost.Tap(); GameHost.Tap(); } else GameHost.Swipe("up");
        // Run again after the kick so the player now in turn ends in column c, where the ball
        // goes.
        MoveTo(c);
        // Waits up to 5 s for the ball to stop and be held. With receive false it returns while
        // the ball is still in flight, which the slow-motion pause test needs.
        if (receive) WaitUntil(() => !Ball.movementController.isMoving && Carrier.hasBall, 5f);
    }

    /// <summary>Passes on until the goal is `lines` lines ahead of the ball.</summary>
    static Goal PassToTheGoal(int lines)
    {
        Goal goal = Game.playerDirector.goals.Last();
        // Each pass moves the carrier 7 rows. With the goal at row 70, the carrier at 49 and lines
        // = 2, 49 + 14 < 70 gives one pass; then 56 + 14 = 70 stops the loop. The assert requires
        // the goal to lie exactly that far ahead, not to have been passed.
        for (int i = 0; i < 12 && Row(Carrier) + 7 * lines < goal.position.z; i++) Pass();
        Assert.Equal(goal.position.z, Row(Carrier) + 7 * lines);
        return goal;
    }

    /// <summary>The tutorial as a player plays it: passes, two lobs over the cones, a goal beside its keeper.</summary>
    static void PlayTutorial()
    {
        foreach (string kick in new[] { "up", "up", "up", "lob", "lob", "up", "goal" })
        {
            // Before each kick the player steps to the ball's column. Before the shot it steps one
            // column further, which puts the shot beside the keeper.
            MoveTo(Col(Ball));
            if (kick == "goal") MoveTo(Col(Ball) + 1);
            if (kick == "lob") { GameHost.Tap(); GameHost.Tap(); } else GameHost.Swipe("up");
            // 1.6 s lets each kick land before the next, and the score must still be 0 throughout
            // the tutorial.
            GameHost.Wait(1.6f);
            Assert.Equal(0, Game.score);
        }
        MoveTo(Col(Ball));
        // One more ordinary pass after the scripted kicks, after which the tutorial must be over.
        Pass();
        Assert.False(Game.isTutorial);
    }

    /// <summary>A normal match: the tutorial played through first.</summary>
    void StartPlaying()
    {
        // Leaves a match in regular play with the tutorial done. The tutorial test itself calls
        // PlayTutorial instead.
        BootToMenu();
        KickOff();
        PlayTutorial();
    }

    /// <summary>Passes straight at the nearest defender until one takes the ball.</summary>
    static void Lose()
    {
        // Up to eight passes, each waited on for a second, stopping as soon as the run is lost.
        for (int i = 0; i < 8 && !Game.gameLost; i++)
        {
            // Aims at the column of the nearest defender up to the next receiver's row; First
            // throws if none stands there, which fails the test.
            MoveTo(Col(Ahead(Row(Carrier.nextPlayer)).First()));
            GameHost.Swipe("up");
            MoveTo(Col(Ball));
            GameHost.Wait(1f);
        }
        Assert.True(Game.gameLost);
        // 2.1 s lets the lost run play out, so the asserts that follow see the screen after the
        // loss.
        GameHost.Wait(2.1f);
    }

    [Fact]
    public void FreePlayKicksOffAndTheBallDropsInBeforeInputTurnsOn()
    {
        BootToMenu();
        // Log captures only the lines written during the click, so the analytics line must come
        // from the click itself.
        var log = Log(() => Assert.True(GameHost.Click("FreePlay")));
        Assert.Contains("SPIL EVENT levelStart level=FreePlay", log);
        GameHost.Wait(1.1f);
        Assert.Equal("DirectorTest", Engine.ActiveScene);
        Assert.Equal(UI.GAME, Main.currentUI);
        PlayerInput input = Game.playerDirector.GetComponent<PlayerInput>();
        // 1.1 s after the click the scene and UI have switched, but input is still off.
        Assert.False(input.enabled);
        GameHost.Wait(2f);
        // Two seconds later (3.1 s after the click) input is on, and the ball sits in the
        // carrier's cell.
        Assert.True(input.enabled);
        Assert.True(Carrier.hasBall);
        Assert.Equal((Col(Carrier), Row(Carrier)), (Col(Ball), Row(Ball)));
        AssertNoExceptions();
    }

    [Fact]
    public void SwipesMoveTheCarrierOneColumnWithTheBallAndStopAtTheEdges()
    {
        BootToMenu();
        KickOff();
        int x = Col(Carrier);
        GameHost.Swipe("left");
        GameHost.Wait(0.3f);
        // One swipe left moves carrier and ball together from x to x - 1.
        Assert.Equal((x - 1, x - 1), (Col(Carrier), Col(Ball)));
        for (int i = 0; i < 3; i++) { GameHost.Swipe("left"); GameHost.Wait(0.3f); }
        // Three more left swipes reach column 0 from any start, and six right swipes from 0
        // overshoot 4 by two, so the extra swipes must be ignored at the edges.
        Assert.Equal(0, Col(Carrier));
        for (int i = 0; i < 6; i++) { GameHost.Swipe("right"); GameHost.Wait(0.3f); }
        Assert.Equal((4, 4), (Col(Carrier), Col(Ball)));
        Assert.True(Carrier.hasBall);
        AssertNoExceptions();
    }

    [Fact]
    public void GroundPassesScoreALineEachAndSpawnNewLines()
    {
        StartPlaying();
        // last is the id of the newest player spawned; one pass should spawn exactly one more.
        int score = Game.score, last = Game.playerDirector.players.Last().id, row = Row(Carrier);
        Pass();
        Assert.Equal(score + 1, Game.score);
        Assert.StartsWith("Score: " + (score + 1) + "\n", Screen());
        Assert.Equal(row + 7, Row(Carrier));
        Assert.Equal(last + 1, Game.playerDirector.players.Last().id);
        // The new line also brings at least one defender beyond the row 7 before the newest
        // player.
        Assert.Contains(Game.enemyDirector.enemies, e => Row(e) > Row(Game.playerDirector.players.Last()) - 7);
        AssertNoExceptions();
    }

    [Fact]
    public void DoubleTapLobsTwoLinesOverADefender()
    {
        StartPlaying();
        int score = Game.score, row = Row(Carrier);
        // The nearest defender up to the next line. Lobbing in its very column shows the ball goes
        // over it.
        Enemy defender = Ahead(row + 7).First();
        Pass(lob: true, c: Col(defender));
        Assert.Equal(BallMovementType.LOBBED, Ball.GetMovementType());
        Assert.Equal(row + 14, Row(Carrier));
        Assert.Equal(score + 2, Game.score);
        // The run is not lost, and the defender's isGaandu (the flag the chaser test uses to find
        // a chasing defender) stays false.
        Assert.False(Game.gameLost || defender.isGaandu);
        AssertNoExceptions();
    }

    /// <summary>A press released after the finger drifts a few pixels, as taps on a phone do.</summary>
    static void DriftingTap()
    {
        Vector3 mid = new Vector3(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f, 0f);
        Input.FeedMousePosition(mid);
        Input.FeedKeyDown(KeyCode.Mouse0);
        // Two host frames per step, so the input code sees the press, the drift and the release in
        // separate frames.
        GameHost.Wait(2 * GameHost.Frame);
        // A drift of 12 by 8 pixels, about 14.4 pixels in all.
        Input.FeedMousePosition(mid + new Vector3(12f, 8f, 0f));
        GameHost.Wait(2 * GameHost.Frame);
        Input.FeedKeyUp(KeyCode.Mouse0);
        GameHost.Wait(2 * GameHost.Frame);
    }

    [Fact]
    public void ADoubleTapWhoseFingerDriftsAFewPixelsStillLobs()
    {
        StartPlaying();
        DriftingTap();
        DriftingTap();
        GameHost.Wait(0.2f);
        Assert.Equal(BallMovementType.LOBBED, Ball.GetMovementType());
        AssertNoExceptions();
    }

    [Fact]
    public void SwipingWhileTheBallIsInThePerfectZonePassesStraightOn()
    {
        StartPlaying();
        int row = Row(Carrier), c = -1;
        // The search for a clear column looks two lines ahead (row + 14), as the ball is to be
        // swiped on past the next receiver.
        WaitUntil(() => (c = ClearColumn(row + 14, Col(Carrier.nextPlayer))) >= 0);
        MoveTo(c);
        GameHost.Swipe("up");
        MoveTo(c);
        // Waits until the ball is within 2 units in z before the receiver. The assert below shows
        // it is not yet caught, and this window is where the second swipe must land.
        WaitUntil(() => Ball.transform.position.z > Carrier.transform.position.z - 2f);
        Assert.False(Carrier.hasBall);
        GameHost.Swipe("up");
        GameHost.Wait(0.2f);
        Assert.Equal(BallMovementType.GROUNDED_PERFECT, Ball.GetMovementType());
        // The ball carries on to the line after in the same column, and the turn moves there too.
        Assert.Equal((c, row + 14), (Col(Ball), Row(Ball)));
        Assert.Equal(row + 14, Row(Carrier));
        AssertNoExceptions();
    }

    [Fact]
    public void APassIntoTheGoalScoresFiveShowsGoalAndTimeRunsAtNormalSpeedAgain()
    {
        StartPlaying();
        Goal goal = PassToTheGoal(1);
        int score = Game.score;
        int goals = Main.gameStorage.GetTotalGoals();
        Pass();
        Assert.Equal(BallMovementType.GOAL_GROUNDED, Ball.GetMovementType());
        // 5 for the goal plus 1 for the line passed.
        Assert.Equal(score + 5 + 1, Game.score);
        // The receiver lands one line beyond the goal row.
        Assert.Equal(goal.position.z + 7, Row(Carrier));
        Assert.Contains("GoalText: GOAL!", Screen());
        Assert.Equal(goals + 1, Main.gameStorage.GetTotalGoals());
        GameHost.Wait(1f);
        // A second later the goal's slow motion is over.
        Assert.Equal(1f, Time.timeScale);
        AssertNoExceptions();
    }

    [Fact]
    public void AfterTheLastEnvironmentTheSkyboxTurnsBackToTheFirst()
    {
        StartPlaying();
        var sky = Object.FindObjectOfType<NeoSkyboxController>();
        Func<string, int> field = n => (int)Field(sky, n);
        Func<string> shown = () => sky.centerMat.GetTexture("_MainTex").name;
        string first = shown();
        while (field("currentIndex") != 3) Game.OnGoalAnimation();
        PassToTheGoal(2);
        GameHost.Wait(1f);
        // After these passes the texture shown must differ from the first.
        Assert.NotEqual(first, shown());
        while (field("currentIndex") != 0) Game.OnGoalAnimation();
        Pass(lob: true);
        while (field("currentLineCount") <= sky.changeBackgroundLine) Pass();
        GameHost.Wait(1f);
        Assert.Equal(first, shown());
        AssertNoExceptions();
    }

    [Fact]
    public void TheBallTouchingACoinAddsOneToTheStore()
    {
        StartPlaying();
        Coin coin = null;
        for (int i = 0; i < 20 && coin == null; i++)
        {
            Pass();
            float z = Carrier.nextPlayer.transform.position.z;
            // Up to 20 passes until a coin lies in z between the ball and the next receiver.
            coin = Game.coinsDirector.coins.FirstOrDefault(k => k.transform.position.z > Ball.transform.position.z && k.transform.position.z < z);
        }
        Assert.NotNull(coin);
        // A coin higher than 1 unit is lobbed at. Its column is its world x plus 2, rounded.
        Pass(lob: coin.transform.position.y > 1f, c: Mathf.RoundToInt(coin.transform.position.x + 2));
        // A destroyed Unity object converts to false, so this checks the coin is gone.
        Assert.False(coin);
        // The store starts empty in each test's fresh data folder, so one coin makes exactly 1.
        Assert.Equal(1, Coins);
        GameHost.Wait(1f);
        // The HUD gets a second to show it, and splitting on lines makes the match exact.
        Assert.Contains("Coins: 1", Screen().Split('\n'));
        AssertNoExceptions();
    }

    [Fact]
    public void PassesFillTheBlazeBarWhereDefendersPayCoinsUntilItDrains()
    {
        StartPlaying();
        // Up to 25 passes to fill the bar.
        for (int i = 0; i < 25 && !Game.blazeMode; i++) Pass();
        Assert.True(Game.blazeMode);
        Assert.True(Game.hudManager.blazeModeFilter.gameObject.activeSelf);
        Assert.Equal(1, Main.gameStorage.GetTotalBlaze());
        Assert.True(Main.gameStorage.GetAchievements()[ACHIEVEMENTS.FIRST_BLAZE]);
        Enemy defender = Ahead(Row(Carrier) + 14).First();
        // In blaze mode the defenders' models are hidden.
        Assert.False(defender.GetComponent<EnemyModel>().currentModel.activeSelf);
        int coins = Coins;
        Pass(c: Col(defender));
        // The defender passed through is destroyed, the store gains coins and the run goes on.
        Assert.False(defender);
        Assert.True(Coins > coins);
        Assert.False(Game.gameLost);
        // Blaze drains within 12 s; the defenders' models then show again.
        WaitUntil(() => !Game.blazeMode, 12f);
        Assert.False(Game.blazeMode);
        Assert.True(Game.enemyDirector.enemies.First().GetComponent<EnemyModel>().currentModel.activeSelf);
        AssertNoExceptions();
    }

    [Fact]
    public void ADefenderEndsTheRunAndTwentyFiveCoinsContinueItOnce()
    {
        StartPlaying();
        // 30 coins, so the 25-coin continue leaves 5.
        Main.storeDirector.GiveCoins(30);
        Pass();
        int score = Game.score;
        Lose();
        Assert.Equal(UI.GAMECONTINUE, Main.currentUI);
        Assert.Contains("Title: CONTINUE?\nTimer: ", Screen());
        // lastScore already holds the score at the loss while the offer shows.
        Assert.Equal(score, Main.gameStorage.lastScore);
        Assert.True(GameHost.Click("ContinueCoins"));
        Assert.Equal(5, Coins);
        GameHost.Wait(1f);
        Assert.Equal(UI.GAME, Main.currentUI);
        Assert.False(Game.gameLost);
        // After the continue, the current player must step to the ball's column to hold it.
        MoveTo(Col(Ball));
        Assert.True(Carrier.hasBall);
        Pass();
        Assert.Equal(score + 1, Game.score);

        Lose();
        // With 5 coins left, the second loss ends at game over in the Menu scene.
        Assert.Equal(("Menu", UI.GAMEOVER), (Engine.ActiveScene, Main.currentUI));
        // The recorded score includes the pass made after the continue.
        Assert.Equal(score + 1, Main.currentScore);
        Assert.Equal(score + 1, Main.gameStorage.lastScore);
        AssertNoExceptions();
    }

    [Fact]
    public void AChasingDefenderPushesEachPlayerItRunsIntoOffTheLine()
    {
        StartPlaying();
        Pass();
        Enemy chaser = Game.enemyDirector.enemies.First(e => e.isGaandu);
        // Its chase is stopped so the test can place it by hand.
        chaser.StopGandu();
        GameHost.Wait(0.5f);
        foreach (Player p in new[] { Carrier.nextPlayer, Carrier.nextPlayer.nextPlayer })
        {
            // Placed onto each of the next two players in turn; 0.1 s is enough for that player to
            // be marked off the line.
            chaser.transform.position = p.transform.position;
            GameHost.Wait(0.1f);
            Assert.True(p.isOffTheLine, p.name);
        }
        AssertNoExceptions();
    }

    /// <summary>
    /// The length of Enemy's private history list, taken as the count of hops.
    /// </summary>
    static int Hops(Enemy e) { return ((System.Collections.IList)Field(e, "history")).Count; }

    [Fact]
    public void SideToSideDefendersAndTheKeeperKeepCountOfTheirHopsToRestEveryFew()
    {
        StartPlaying();
        PassToTheGoal(1);
        var d = Game.enemyDirector;
        bool defender = false, keeper = false;
        // A single & evaluates both sides on every poll, and |= keeps a flag true once seen, so
        // the wait ends once each kind has hopped at least once, within 6 s.
        WaitUntil(() => (defender |= d.enemies.Any(e => e is EnemyLeftRight && Hops(e) > 0))
            & (keeper |= d.goalies.Any(e => e is EnemyGoalKeeperLeftRight && Hops(e) > 0)), 6f);
        Assert.True(defender && keeper);
        AssertNoExceptions();
    }

    [Fact]
    public void BackAndThePauseButtonFreezeTheMatchAndResumeIt()
    {
        StartPlaying();
        // The kick leaves the ball in flight, so the paused second below shows that it stands
        // still.
        GameHost.Swipe("up");
        GameHost.Back();
        Vector3 ball = Ball.transform.position;
        Assert.Equal((0f, UI.PAUSE), (Time.timeScale, Main.currentUI));
        Assert.Contains("PauseText: PAUSED", Screen());
        GameHost.Wait(1f);
        Assert.Equal(ball, Ball.transform.position);
        // Back again resumes, and half a second later the ball has moved.
        GameHost.Back();
        Assert.Equal((1f, UI.GAME), (Time.timeScale, Main.currentUI));
        GameHost.Wait(0.5f);
        Assert.NotEqual(ball, Ball.transform.position);

        // The HUD's Pause and Resume buttons set the time scale at once, with no wait.
        Assert.True(GameHost.Click("Pause"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameHost.Click("Resume"));
        Assert.Equal(1f, Time.timeScale);
        GameHost.Pause(true);
        GameHost.Pause(false);
        // An application pause and return leaves the match paused on the pause screen.
        Assert.Equal((0f, UI.PAUSE), (Time.timeScale, Main.currentUI));
        Assert.True(GameHost.Click("Home"));
        Assert.Equal(("Menu", UI.MAINMENU), (Engine.ActiveScene, Main.currentUI));
        AssertNoExceptions();
    }

    [Fact]
    public void TheTutorialPromptsKeepsTheScoreAtZeroAndEndsForGood()
    {
        BootToMenu();
        // A fresh data folder starts with the tutorial pending.
        Assert.True(Main.gameStorage.isTutorial);
        KickOff();
        Assert.True(Game.isTutorial);
        Assert.Contains("SwipeUp: SWIPE UP TO PASS", Screen());
        GameHost.Swipe("up");
        GameHost.Wait(1.6f);
        Assert.Contains("SwipeRight: SWIPE RIGHT TO REACH THE BALL", Screen());
        PlayTutorial();
        // Finishing the tutorial is saved to storage.
        Assert.False(Main.gameStorage.isTutorial);

        // A restart on the same folder keeps the tutorial done, so the first pass scores 1.
        Restart();
        GameHost.Wait(8f);
        KickOff();
        Assert.False(Game.isTutorial);
        Pass();
        Assert.Equal(1, Game.score);
        AssertNoExceptions();
    }

    [Fact]
    public void ASidelineStarSwitchesInAtTheEdgeAndItsModeRunsForItsDuration()
    {
        StartPlaying();
        // Wait 0 so Home is tapped straight away, while paused.
        Tap("Pause", 0);
        Tap("Home");
        Main.levelDirector.GiveXP(150);
        BillingStandIn.AnswerPaid = true;
        Tap("StarPlayers");
        // Three stars are bought, each added to slots 1 to 3, with the names as the host knows
        // them.
        foreach (int i in new[] { 1, 2, 3 }) { Tap("Star3" + i); Tap("Buy"); Tap("AddSlot" + i); }
        Tap("Back");
        Main.storeDirector.GiveCoins(100);
        KickOff("PlayWithStars");
        GameStorage storage = Main.gameStorage;
        Assert.True(storage.GetAchievements()[ACHIEVEMENTS.ALL_STAR_GAME]);
        StarPlayer star = null;
        for (int i = 0; i < 20 && star == null; i++)
        {
            star = Game.playerDirector.starPlayers.FirstOrDefault(s => Row(s) == Row(Carrier.nextPlayer));
            // Passes until a star stands in the next receiver's row. Once one is seen, passes aim
            // for the edge on its side: column 0 when its column is negative, else 4.
            Pass(prefer: star == null ? -1 : Col(star) < 0 ? 0 : 4);
        }
        Assert.NotNull(star);
        MoveTo(Col(star) < 0 ? 0 : 4);
        // From the edge column, one more swipe outward switches the star in as the current player
        // with the ball.
        GameHost.Swipe(Col(star) < 0 ? "left" : "right");
        GameHost.Wait(0.2f);
        Assert.Same(star, Carrier);
        Assert.Equal(star.starMode, Game.starDirector.starPlayerMode);
        Assert.True(Carrier.hasBall);
        // The mode must hold until a second before end, and be NONE once end has passed.
        float end = Time.time + star.duration;
        while (Time.time < end - 1f)
        {
            Assert.Equal(star.starMode, Game.starDirector.starPlayerMode);
            Pass();
        }
        while (Time.time < end) Pass();
        Assert.Equal(StarMode.NONE, Game.starDirector.starPlayerMode);
        int withStars = Game.score;
        // Progress towards the score-with-stars achievement equals this match's score.
        Assert.Equal(withStars, storage.GetAchievementProgress(ACHIEVEMENTS.SCORE_300_WITH_STARS));

        // FREE PLAY with the same three stars in the loadout counts as a match without stars.
        Tap("Pause", 0);
        Tap("Home");
        KickOff();
        Pass();
        Pass();
        // Two passes count towards the without-stars progress, while the with-stars progress is
        // unchanged.
        Assert.Equal(2, storage.GetAchievementProgress(ACHIEVEMENTS.SCORE_100_WITHOUT_STARS));
        Assert.Equal(withStars, storage.GetAchievementProgress(ACHIEVEMENTS.SCORE_300_WITH_STARS));
        AssertNoExceptions();
    }

    // Faults on the paths above, each mended in the game.

    [Fact]
    public void WithoutCoinsOrAnAdTheOfferRunsOutAndItsCloseButtonEndsTheRun()
    {
        StartPlaying();
        Pass();
        int score = Game.score;
        Lose();
        // Neither continue button works with no coins and no ad.
        Assert.False(GameHost.Click("ContinueCoins"));
        Assert.False(GameHost.Click("ContinueVideo"));
        GameHost.Wait(5f);
        // After 5 s the offer runs out into game over, with the score kept.
        Assert.Equal(("Menu", UI.GAMEOVER, score), (Engine.ActiveScene, Main.currentUI, Main.currentScore));

        Restart();
        GameHost.Wait(8f);
        KickOff();
        Lose();
        // On a new run, Close ends it at once.
        Assert.True(GameHost.Click("Close"));
        Assert.Equal(("Menu", UI.GAMEOVER), (Engine.ActiveScene, Main.currentUI));
        AssertNoExceptions();
    }

    [Fact]
    public void PauseHoldsAfterMixedControlsAndThroughTheGoalSlowMotion()
    {
        StartPlaying();
        Tap("Pause", 0);
        GameHost.Back();
        GameHost.Pause(true);
        // Pause by button, resume by Back, then an application pause must still leave the match
        // paused.
        Assert.Equal((0f, UI.PAUSE), (Time.timeScale, Main.currentUI));
        GameHost.Back();

        PassToTheGoal(1);
        // Returns with the ball heading into the goal.
        Pass(receive: false);
        GameHost.Wait(0.2f);
        // The goal's slow motion: a time scale between 0.3 and 0.99.
        Assert.InRange(Time.timeScale, 0.3f, 0.99f);
        GameHost.Back();
        GameHost.Wait(2f);
        // Back during the slow motion pauses, and the time scale must stay 0 through two seconds.
        Assert.Equal(0f, Time.timeScale);
        GameHost.Back();
        GameHost.Wait(2f);
        // Resuming gives normal speed, with the ball held.
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Carrier.hasBall);
        AssertNoExceptions();
    }

    [Fact]
    public void AGoalRightAfterAContinueStillScoresFive()
    {
        StartPlaying();
        // Exactly the 25 coins one continue costs.
        Main.storeDirector.GiveCoins(25);
        PassToTheGoal(2);
        int score = Game.score;
        Lose();
        Assert.True(GameHost.Click("ContinueCoins"));
        GameHost.Wait(1f);
        MoveTo(Col(Ball));
        // Lost two lines short of the goal; after the continue, a lob into the goal scores 5 plus
        // 2 lines.
        Pass(lob: true);
        Assert.Equal(BallMovementType.GOAL_LOBBED, Ball.GetMovementType());
        Assert.Equal(score + 5 + 2, Game.score);
        AssertNoExceptions();
    }

    [Fact]
    public void ALobIntoTheGoalScoresFiveAndLandsWithTheReceiverBeyondIt()
    {
        StartPlaying();
        Goal goal = PassToTheGoal(2);
        int score = Game.score;
        Pass(lob: true);
        Assert.Equal(BallMovementType.GOAL_LOBBED, Ball.GetMovementType());
        // The lobbed receiver lands a line beyond the goal row.
        Assert.Equal(goal.position.z + 7, Row(Carrier));
        Assert.Equal(score + 5 + 2, Game.score);
        GameHost.Wait(1f);
        Assert.Equal(1f, Time.timeScale);
        AssertNoExceptions();
    }
}
