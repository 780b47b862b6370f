/*
 * Persists player progress and settings through PlayerPrefsPlus, PlayerPrefsArray and PlayerPrefs.
 * Almost every property reads or writes its storage key on each access rather than caching a copy.
 * Init must run before the score helpers. It zeroes the two game-over ad counters, loads the
 * tutorial flag, rebuilds the in-memory score list and match count, and clears today's high score
 * if that score was set before midnight. Scores come in through AddPlayerScore, which updates and
 * saves the list, the count and the last score, and GetAverageScore reads the same list.
 * Achievement keys are built from names looked up in AchievementsDirector.achievementList.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameStorage : MonocleBehaviour
{
    /// <summary>
    /// Can be ticked in the Inspector to force the tutorial; when it is false, ReadAllData replaces
    /// it with the stored flag, which defaults to true.
    /// </summary>
    public bool isTutorial;
    /// <summary>
    /// Holds the scores added this session plus those reloaded from storage; only the newest
    /// noOfMatchesToAverage are written back, so after a reload it holds at most that many.
    /// </summary>
    private List<int> playerScores;
    [HideInInspector]
    public int noOfMatches;
    /// <summary>
    /// GetAverageScore returns 0 until noOfMatches reaches this value.
    /// </summary>
    public int ignoreNoOfMatchesForOffset;
    /// <summary>
    /// Sets the window size both for averaging and for how many scores are saved; with 0 nothing is
    /// saved and the average is always 0.
    /// </summary>
    public int noOfMatchesToAverage;

    /// <summary>
    /// Selects which model's jersey and shorts arrays modelJerseyUnlockData and
    /// modelShortsUnlockData address; it is not persisted, so set it before using them.
    /// </summary>
    [HideInInspector]
    public int currentModelNumber;

    private string playerTutorial = "ShowTutorial";
    private string modelNumberString = "CurrentModelNumber";
    private string modelJerseyType = "CurrentJerseyType";
    private string modelShortType = "CurrentShortType";
    private string starPlayerString = "starPlayer";
    private string playerScoresString = "PlayerScores";
    private string playerNoOfMatchesString = "PlayerNoOfMatches";
    private string fixedInterval = "fixedInterval";
    private string giftNumberString = "giftNumber";
    private string playerLevelString = "CurrentPlayerLevel";
    private string playerXPString = "CurrentPlayerXP";
    private string playerHighScoreString = "PlayerHighScore";
    private string modelJerseyArray = "modelJersyArrayData";
    private string modelShortsArray = "modelShortsArrayData";
    private string lastPlayerScore = "lastPlayerScore";
    private string hasSoundString = "hasSound";
    private string hasShadowsString = "hasShadows";
    private string hasRemindersString = "hasReminders";
    private string gameOverAdSeenString = "adSeenCount";
    private string gameOverAdAvailableString = "adAvailabelCount";
    private string currentLanguageString = "currentLanguage";
    private string todaysHighscoreString = "todaysHighScore";
    private string lastScoreTimeString = "lastScoreTime";
    private string environmentUnlockedString = "gamestorage_unlockedenvirons";

    private string achievementsPrefix = "storage_";
    /// <summary>
    /// Progress keys use their own prefix so an achievement's achieved flag and its progress count
    /// sit under different keys.
    /// </summary>
    private string achievementsProgressPrefix = "storage_progress_";
    private string goalString = "storage_achievements_goals";
    private string blazeString = "storage_achievements_blaze";
    private string starPlayerGameString = "storage_achievements_allstargame";
    private string starPlayersCollectedString = "storage_star_collected";


    /*
     Fields and corresponding setter/getter methods
         */

    #region
    public bool[] environmentUnlocked{
        set{
            // Only assigning a whole array reaches this setter, so changes to single elements must
            // be assigned back before they are stored.
            PlayerPrefsArray.SetBoolArray(environmentUnlockedString, value);
        }
        get{
            return PlayerPrefsArray.GetBoolArray(environmentUnlockedString);
        }
    }

    public int todaysHighScore
    {
        get {
            return PlayerPrefsPlus.GetInt(todaysHighscoreString, 0);
        }
        set {
            // Only a score at least equal to the stored one is kept, and each kept score also
            // stamps lastScoreTime with the current local time as DateTime.ToBinary text, which
            // ResetTodaysHighScore reads back.
            if (value >= todaysHighScore)
            {
                PlayerPrefsPlus.SetInt(todaysHighscoreString, value);
                PlayerPrefs.SetString(lastScoreTimeString, System.DateTime.Now.ToBinary().ToString());
            }
        }
    }

    public string currentLanguage
    {
        set
        {
            PlayerPrefsPlus.SetString(currentLanguageString, value);
        }
        get
        {
           // When nothing is saved this returns "default", and LanguageDirector then uses the
           // system language.
           return PlayerPrefsPlus.GetString(currentLanguageString,"default");
        }
    }

    public bool hasSound
    {
        set
        {
            PlayerPrefsPlus.SetBool(hasSoundString, value);
            // Also pushes the value to MainDirector's hasSound field, which its Awake loaded from
            // this getter.
            Singleton<MainDirector>.Instance.hasSound = value;
        }
        get
        {
            return PlayerPrefsPlus.GetBool(hasSoundString, true);
        }
    }

    public bool firstTimeAsk
    {
        set {
            PlayerPrefsPlus.SetBool("FirstTimeAskForNotifation", value);
        }
        get {
            return PlayerPrefsPlus.GetBool("FirstTimeAskForNotifation", true);
        }
    }

    public bool hasNotRatedGame
    {
        set
        {
            PlayerPrefsPlus.SetBool("hasRatedGame", value);
        }
        get
        {
            return PlayerPrefsPlus.GetBool("hasRatedGame", true);
        }
    }

    public bool hasNotGiverFirstGift
    {
        set
        {
            PlayerPrefsPlus.SetBool("hasNotGiverFirstGift", value);
        }
        get
        {
            return PlayerPrefsPlus.GetBool("hasNotGiverFirstGift", true);
        }
    }

    public bool hasNotShownTapAnimation
    {
        set
        {
            PlayerPrefsPlus.SetBool("hasNotShownTapAnimation", value);
        }
        get
        {
            return PlayerPrefsPlus.GetBool("hasNotShownTapAnimation", true);
        }
    }

    public bool hasReminders
    {
        set {
            PlayerPrefsPlus.SetBool(hasRemindersString, value);
        }
        get {
            return PlayerPrefsPlus.GetBool(hasRemindersString, true);
        }
    }

    public bool hasShadows
    {
        set
        {
            PlayerPrefsPlus.SetBool(hasShadowsString, value);
        }
        get
        {
           return PlayerPrefsPlus.GetBool(hasShadowsString, true);
        }
    }

    public int[] modelJerseyUnlockData
    {
        set
        {
            // The key is the base name plus currentModelNumber, so model 2 uses
            // modelJersyArrayData2.
            PlayerPrefsArray.SetIntArray(modelJerseyArray+currentModelNumber, value);
        }
        get {
            return PlayerPrefsArray.GetIntArray(modelJerseyArray+currentModelNumber);
        }
    }

    public int[] modelShortsUnlockData
    {
        set
        {
            PlayerPrefsArray.SetIntArray(modelShortsArray+currentModelNumber, value);
        }
        get {
            return PlayerPrefsArray.GetIntArray(modelShortsArray+currentModelNumber);
        }
    }

    //Helper methods
    public int[] GetModelJerseyUnlockData(int i)
    {
       // Uses the same key scheme as modelJerseyUnlockData but with an explicit model index,
       // independent of currentModelNumber.
       return PlayerPrefsArray.GetIntArray(modelJerseyArray + i);
    }

    public void SetModelJerseyUnlockData(int[] data, int i)
    {
        PlayerPrefsArray.SetIntArray(modelJerseyArray + i, data);
    }

    public string giftFixedInterval
    {
        set
        {
            PlayerPrefsPlus.SetString(fixedInterval, value);
        }
        get
        {
          // When nothing is stored, this returns the current local time as text and writes
          // nothing.
          return PlayerPrefsPlus.GetString(fixedInterval, System.DateTime.Now.ToString());
        }
    }

    public int giftNumber
    {
        set
        {
            PlayerPrefsPlus.SetInt(giftNumberString, value);
        }
        get
        {
            return PlayerPrefsPlus.GetInt(giftNumberString, 0);
        }
    }

    public int starPlayer_1
    {
        set
        {
            // The three star player slots use the keys starPlayer1, starPlayer2 and starPlayer3.
            PlayerPrefsPlus.SetInt(starPlayerString + "1", value);
        }
        get
        {
          return  PlayerPrefsPlus.GetInt(starPlayerString + "1", 0);
        }

    }

    public int starPlayer_2
    {
        set
        {
            PlayerPrefsPlus.SetInt(starPlayerString + "2", value);
        }
        get
        {
          return  PlayerPrefsPlus.GetInt(starPlayerString + "2", 0);
        }

    }

    public int starPlayer_3
    {
        set
        {
            PlayerPrefsPlus.SetInt(starPlayerString + "3", value);
        }
        get
        {
          return  PlayerPrefsPlus.GetInt(starPlayerString + "3", 0);
        }

    }

    public int modelNumber
    {
        set
        {
            PlayerPrefsPlus.SetInt(modelNumberString, value);
        }
        get
        {
            return PlayerPrefsPlus.GetInt(modelNumberString, 0);
        }
    }

    public string jeryseyType
    {
        set { PlayerPrefsPlus.SetString(modelJerseyType, value); }
        get { return PlayerPrefsPlus.GetString(modelJerseyType, "Type1"); }
    }

    public string shortType
    {
        set { PlayerPrefsPlus.SetString(modelShortType, value); }
        get { return PlayerPrefsPlus.GetString(modelShortType, "Type1"); }
    }

    public float lastScore
    {
        set
        {
            PlayerPrefsPlus.SetFloat(lastPlayerScore, value);
        }
        get
        {
            return PlayerPrefsPlus.GetFloat(lastPlayerScore, 0f);
        }
    }
#endregion

    public void Init()
    {
        // Both game-over ad counters restart at zero on every Init, so unlike the other stored
        // values they count only the current run.
        GameOverAdDisableCount = 0;
        GameOverAdButtonShownCount = 0;
        ReadAllData();
    }

    private void ReadAllData()
    {
        if(!isTutorial)
            isTutorial = PlayerPrefsPlus.GetBool(playerTutorial, true);

        ReadPlayerScores();
        ResetTodaysHighScore();
    }

    private void ResetTodaysHighScore()
    {
        System.DateTime today = System.DateTime.Now;
        System.DateTime todayMidnight = new System.DateTime(today.Year, today.Month, today.Day, 0, 0,0);

        // With no stored time, the text "0" decodes to tick 0, a date in year 1, so the high score
        // is cleared.
        long lastScoreForSystem = System.Convert.ToInt64(PlayerPrefs.GetString(lastScoreTimeString, "0"));
        System.DateTime lastScoreTime  = System.DateTime.FromBinary(lastScoreForSystem);

        System.TimeSpan difference = todayMidnight.Subtract(lastScoreTime);

        // A positive gap means the last high score was stamped before today's midnight. A score at
        // 23:50 yesterday gives 10 minutes and is reset to 0, while one at 00:05 today gives a
        // negative gap and is kept.
        if(difference.TotalMinutes > 0)
        {
            // Writes the key directly because the todaysHighScore setter refuses values below the
            // stored one.
            PlayerPrefsPlus.SetInt(todaysHighscoreString, 0);
        }
        
        Debug.Log(difference.Minutes);
        Debug.Log("TODAYS HIGHSCORE: " + todaysHighScore);
        
    }

    private void ReadPlayerScores()
    {
        playerScores = new List<int>();
        // This array holds only the trimmed window that SavePlayerScores wrote.
        int[] p = PlayerPrefsArray.GetIntArray(playerScoresString);

        for (int i = 0; i < p.Length; i++)
        {
            playerScores.Add(p[i]);
        }

        noOfMatches = PlayerPrefsPlus.GetInt(playerNoOfMatchesString, 0);
    }

    public int GetAverageScore()
    {
        int sum = 0;
        int N = 0;
        // Takes at most the newest noOfMatchesToAverage scores. With scores 10, 20, 30, 40 and a
        // window of 3, i walks 3, 2, 1, summing 90 over 3 and returning 30.
        int scoresCount = playerScores.Count <= noOfMatchesToAverage ? playerScores.Count : noOfMatchesToAverage;
        for (int i = playerScores.Count - 1; i > playerScores.Count - scoresCount - 1; i--)
        {
            sum += playerScores[i];
            N++;
        }

        if (N > 0 && noOfMatches >= ignoreNoOfMatchesForOffset)
        {
            // Integer division drops the remainder, so 10 and 15 average to 12.
            return (sum / N);
        }
        return 0;
    }

    public void AddPlayerScore(int score)
    {
        playerScores.Add(score);
        noOfMatches++;
        SavePlayerScores();


        // lastScore is stored as a float even though scores arrive as ints.
        lastScore = score;
    }

    private void SavePlayerScores()
    {
        int scoresCount = playerScores.Count <= noOfMatchesToAverage ? playerScores.Count : noOfMatchesToAverage;


        List<int> p = new List<int>();
        // Copies the same newest window that GetAverageScore reads, oldest first, so a reload
        // keeps the original order.
        for (int i = playerScores.Count - scoresCount; i < playerScores.Count; i++)
        {
            p.Add(playerScores[i]);
        }

        PlayerPrefsArray.SetIntArray(playerScoresString, p.ToArray());
        PlayerPrefsPlus.SetInt(playerNoOfMatchesString, noOfMatches);
    }

    public void EndTutorial()
    {
        isTutorial = false;
        // The field and the stored flag change together so the next ReadAllData agrees with this
        // session.
        PlayerPrefsPlus.SetBool(playerTutorial, false);
    }

    public void ResetTutorial()
    {
        isTutorial = true;
        PlayerPrefsPlus.SetBool(playerTutorial, true);
    }

    #region XP_LEVEL

    /// <summary>
    /// XP is stored as a float; LevelDirector floors it only when reporting currentXP.
    /// </summary>
    public float GetCurrentXP()
    {
        return PlayerPrefsPlus.GetFloat(playerXPString, 0);
    }

    public void SetPlayerXP(float xp)
    {
        PlayerPrefsPlus.SetFloat(playerXPString, xp);
    }


    #endregion

    #region GAMEOVER

    public int GameOverAdDisableCount
    {
        set
        {
            PlayerPrefsPlus.SetInt(gameOverAdSeenString, value);
        }
        get
        {
          return  PlayerPrefsPlus.GetInt(gameOverAdSeenString, 0);
        }
    }

    public int GameOverAdButtonShownCount
    {
        set
        {
            PlayerPrefsPlus.SetInt(gameOverAdAvailableString, value);
        }
        get
        {
          return  PlayerPrefsPlus.GetInt(gameOverAdAvailableString, 0);
        }
    }

    public int PlayerHighScore
    {
        set
        {
            PlayerPrefsPlus.SetInt(playerHighScoreString, value);
        }
        get
        {
         return  PlayerPrefsPlus.GetInt(playerHighScoreString ,0);
        }

    }

    #endregion


    #region ACHIEVEMENTS

    public Dictionary<ACHIEVEMENTS, bool> GetAchievements()
    {
        Dictionary<ACHIEVEMENTS, bool> t = new Dictionary<ACHIEVEMENTS, bool>();

        // Yields one entry per ACHIEVEMENTS value, false for any never set, so
        // AchievementsDirector.achievementList must supply a name for every value.
        foreach (ACHIEVEMENTS a in System.Enum.GetValues(typeof(ACHIEVEMENTS)))
        {
            bool result = PlayerPrefsPlus.GetBool(achievementsPrefix + AchievementsDirector.achievementList[a], false);
            t.Add(a, result);
        }

        return t;
    }

    public void SetAchievement(ACHIEVEMENTS a, bool achieved = true)
    {
        // Passing false clears an achievement.
        PlayerPrefsPlus.SetBool(achievementsPrefix + AchievementsDirector.achievementList[a], achieved);
    }

    public void SetAchievementProgress(ACHIEVEMENTS a, int currentProgress)
    {
        PlayerPrefsPlus.SetInt(achievementsProgressPrefix + AchievementsDirector.achievementList[a], currentProgress);
    }

    public int GetAchievementProgress(ACHIEVEMENTS a)
    {
        return PlayerPrefsPlus.GetInt(achievementsProgressPrefix + AchievementsDirector.achievementList[a],0);
    }

    public int GetTotalGoals()
    {
        return PlayerPrefsPlus.GetInt(goalString, 0);
    }

    /// <summary>
    /// Reads the stored total, adds n, stores it and returns the new value; a total of 4 with n = 2
    /// stores and returns 6, and a negative n lowers it.
    /// </summary>
    public int IncrementGoals(int n = 1)
    {
        int g = GetTotalGoals();
        PlayerPrefsPlus.SetInt(goalString, g+n);

        return g + n;
    }

    public int GetTotalBlaze()
    {
        return PlayerPrefsPlus.GetInt(blazeString, 0);
    }

    public int IncrementBlaze(int n = 1)
    {
        int b = GetTotalBlaze();
        PlayerPrefsPlus.SetInt(blazeString, b + n);

        return b + n;
    }

    public int GetTotalStarPlayerGames()
    {
        return PlayerPrefsPlus.GetInt(starPlayerGameString, 0);
    }

    public int IncrementAllStarGames(int n = 1)
    {
        int a = GetTotalStarPlayerGames();
        PlayerPrefsPlus.SetInt(starPlayerGameString, a + n);

        return a + n;
    }

    public int numberOfStarPlayersCollected
    {
        set
        {
            // Reads and writes PlayerPrefs directly, as lastScoreTime does, rather than going
            // through PlayerPrefsPlus.
            PlayerPrefs.SetInt(starPlayersCollectedString, value);
        }
        get
        {
            return PlayerPrefs.GetInt(starPlayersCollectedString, 0);
        }
    }
    #endregion

}
