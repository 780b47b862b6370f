/*
 * Tracks the achievements. Each one has a target: the game reports a value (a count, a chain, a
 * score, a level), the best value so far is kept as the achievement's progress in GameStorage,
 * and reaching the target unlocks it once, in GameStorage and on Play Game Services. The running
 * totals of goals, blazes and all-star games are GameStorage's own counters. Init must run first;
 * earlier reports are ignored.
 */
using System;
using System.Collections.Generic;
using Prime31;
using UnityEngine;

public class AchievementsDirector : MonocleBehaviour
{
    /// <summary>
    /// The Play Game Services id of every achievement.
    /// </summary>
    public static readonly Dictionary<ACHIEVEMENTS, string> achievementList = BuildAchievementList();

    private static readonly Dictionary<ACHIEVEMENTS, int> targets = new Dictionary<ACHIEVEMENTS, int>
    {
        { ACHIEVEMENTS.FIRST_GOAL, 1 },
        { ACHIEVEMENTS.GOALS_100, 100 },
        { ACHIEVEMENTS.GOAL_FROM_THIRD_LINE, 3 },
        { ACHIEVEMENTS.LOBBED_PASSES_5, 5 },
        { ACHIEVEMENTS.GROUND_PASSES_10, 10 },
        { ACHIEVEMENTS.FIRST_BLAZE, 1 },
        { ACHIEVEMENTS.BLAZE_50, 50 },
        { ACHIEVEMENTS.ALL_STAR_GAME, 1 },
        { ACHIEVEMENTS.ALL_STAR_GAMES_10, 10 },
        { ACHIEVEMENTS.SCORE_100_WITHOUT_STARS, 100 },
        { ACHIEVEMENTS.SCORE_300_WITH_STARS, 300 },
        { ACHIEVEMENTS.NEW_ENVIRONMENT, 2 },
        { ACHIEVEMENTS.ALL_ENVIRONMENTS, Enum.GetValues(typeof(EnvironmentType)).Length },
        { ACHIEVEMENTS.LEVEL_10, 10 },
        { ACHIEVEMENTS.LEVEL_20, 20 },
        { ACHIEVEMENTS.LEVEL_30, 30 },
        { ACHIEVEMENTS.FIRST_STAR_PLAYER, 1 },
        { ACHIEVEMENTS.ALL_STAR_PLAYERS, 15 },
        { ACHIEVEMENTS.ALL_JERSEYS, 15 }
    };

    private GameStorage gameStorage;
    private StoreDirector storeDirector;
    private Dictionary<ACHIEVEMENTS, bool> achieved;
    private bool showOnSignIn;

    private static Dictionary<ACHIEVEMENTS, string> BuildAchievementList()
    {
        Dictionary<ACHIEVEMENTS, string> list = new Dictionary<ACHIEVEMENTS, string>();

        foreach (ACHIEVEMENTS a in Enum.GetValues(typeof(ACHIEVEMENTS)))
        {
            list.Add(a, "achievement_" + a.ToString().ToLower());
        }

        return list;
    }

    public void Init(MainDirector m)
    {
        if (initialized)
        {
            return;
        }

        gameStorage = m.gameStorage;
        storeDirector = m.storeDirector;
        achieved = gameStorage.GetAchievements();
        m.leaderBoardsDirector.onSignIn += OnSignIn;
        Initialize();
    }

    public void ScoreGoal()
    {
        if (NotInitialized()) { return; }

        int goals = gameStorage.IncrementGoals();
        Record(ACHIEVEMENTS.FIRST_GOAL, goals);
        Record(ACHIEVEMENTS.GOALS_100, goals);
    }

    /// <summary>
    /// line is how many lines ahead the goal lay when it was kicked (1 to 3).
    /// </summary>
    public void HitGoalFromLine(int line)
    {
        Record(ACHIEVEMENTS.GOAL_FROM_THIRD_LINE, line);
    }

    public void ChainedLobbedPass(int count)
    {
        Record(ACHIEVEMENTS.LOBBED_PASSES_5, count);
    }

    public void ChainedGroundPass(int count)
    {
        Record(ACHIEVEMENTS.GROUND_PASSES_10, count);
    }

    public void EnterBlaze()
    {
        if (NotInitialized()) { return; }

        int blazes = gameStorage.IncrementBlaze();
        Record(ACHIEVEMENTS.FIRST_BLAZE, blazes);
        Record(ACHIEVEMENTS.BLAZE_50, blazes);
    }

    public void PlayWithAllStarPlayers()
    {
        if (NotInitialized()) { return; }

        int games = gameStorage.IncrementAllStarGames();
        Record(ACHIEVEMENTS.ALL_STAR_GAME, games);
        Record(ACHIEVEMENTS.ALL_STAR_GAMES_10, games);
    }

    public void HitScoreWithoutStars(int score)
    {
        Record(ACHIEVEMENTS.SCORE_100_WITHOUT_STARS, score);
    }

    public void HitScoreWithStars(int score)
    {
        Record(ACHIEVEMENTS.SCORE_300_WITH_STARS, score);
    }

    /// <summary>
    /// c is the index, in the environment order, of the environment just left. Environments left
    /// are remembered, so the environments reached are those plus the first one.
    /// </summary>
    public void UnlockEnvironment(int c)
    {
        if (NotInitialized() || c < 0) { return; }

        bool[] left = gameStorage.environmentUnlocked;

        if (left.Length <= c)
        {
            Array.Resize(ref left, c + 1);
        }

        left[c] = true;
        gameStorage.environmentUnlocked = left;

        int reached = 1 + Array.FindAll(left, b => b).Length;
        Record(ACHIEVEMENTS.NEW_ENVIRONMENT, reached);
        Record(ACHIEVEMENTS.ALL_ENVIRONMENTS, reached);
    }

    /// <summary>
    /// level counts from 0, as LevelDirector does; the player sees level + 1.
    /// </summary>
    public void ReachLevel(int level)
    {
        Record(ACHIEVEMENTS.LEVEL_10, level + 1);
        Record(ACHIEVEMENTS.LEVEL_20, level + 1);
        Record(ACHIEVEMENTS.LEVEL_30, level + 1);
    }

    public void CheckStarPlayers()
    {
        if (NotInitialized()) { return; }

        int owned = storeDirector.NumberOfStarPlayers();
        Record(ACHIEVEMENTS.FIRST_STAR_PLAYER, owned);
        Record(ACHIEVEMENTS.ALL_STAR_PLAYERS, owned);
    }

    public void CheckJerseys()
    {
        if (NotInitialized()) { return; }

        Record(ACHIEVEMENTS.ALL_JERSEYS, storeDirector.NumberOfJerseysUnlocked());
    }

    /// <summary>
    /// Opens the achievements screen, signing in first when needed.
    /// </summary>
    public void ShowAchievements()
    {
        if (PlayGameServices.isSignedIn())
        {
            PlayGameServices.showAchievements();
        }
        else
        {
            showOnSignIn = true;
            PlayGameServices.authenticate();
        }
    }

    private void Record(ACHIEVEMENTS a, int value)
    {
        if (NotInitialized() || achieved[a]) { return; }

        if (value > gameStorage.GetAchievementProgress(a))
        {
            gameStorage.SetAchievementProgress(a, value);
        }

        if (value >= targets[a])
        {
            achieved[a] = true;
            gameStorage.SetAchievement(a);
            Debug.Log("ACHIEVEMENT UNLOCKED " + a);
            PlayGameServices.unlockAchievement(achievementList[a]);
        }
    }

    private void OnSignIn(string playerId)
    {
        if (showOnSignIn)
        {
            showOnSignIn = false;
            PlayGameServices.showAchievements();
        }
    }
}
