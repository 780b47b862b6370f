/*
 * Turns stored XP into a player level using the levelData thresholds and loads that level's
 * LevelData prefab from Resources. For each level gained it raises onLevelChange and a milestone
 * event through EventsDirector. Init reads XP through MainDirector's storage reference, so
 * MainDirector must assign its directors first. GiveXP then adds XP, saves it, recomputes the
 * level and reports it to AchievementsDirector. Level indices are zero-based, while prefab names
 * and the values returned by the unlock lookups are one-based.
 */
using UnityEngine;

public class LevelDirector : MonocleBehaviour
{
    private LevelData currentLevelData;
    private EventsDirector eventsDirector;
    private GameStorage storage;
    private StoreDirector store;
    private AchievementsDirector achievementsDirector;

    private int _currentLevel;
    private float _currentXP;
    private string levelDataPath = "Prefabs/LevelData/";
    /// <summary>
    /// Minimum XP for each level index, in ascending order; level i is reached once XP is at least
    /// levelData[i].
    /// </summary>
    public float[] levelData = new float[] {
0,
25,
75,
150,
300,
450,
600,
800,
1000,
1250,
1550,
1900,
2300,
2750,
3250,
3850,
4550,
5350,
6250,
7250,
8500,
10000,
11500,
13000,
14500,
16000,
18000,
20000,
22000,
25000
 };

    public event OnLevelChange onLevelChange;
    public int currentLevel
    {
        get { return _currentLevel; }
    }

    public float currentXP
    {
        // Only the value returned is floored; fractional XP still builds up in _currentXP.
        get { return Mathf.Floor(_currentXP); }
        private set {
            // Before Initialize nothing is written, which is why ReloadLevelData sets _currentXP
            // directly.
            if (initialized)
            {
                _currentXP = value;
                storage.SetPlayerXP(_currentXP);
            }
        }
    }

    public void Init(MainDirector m)
    {
        storage = m.gameStorage;
        store = m.storeDirector;
        achievementsDirector = m.achievementsDirector;
        eventsDirector = m.eventsDirector;

        ReloadLevelData();
        ShowInitMessage();
        Initialize();
    }

    public void ReloadLevelData()
    {
        _currentXP = storage.GetCurrentXP();
        CalculateLevel();
        LoadLevelData(_currentLevel);
    }

    void LoadLevelData(int level)
    {
        currentLevelData = GetLevelData(level);
        if (currentLevelData == null)
        {
            Debug.Log("CURRENT LEVEL " + level + " DATA NOT FOUND");
        }  
    }

    LevelData GetLevelData(int level)
    {
        // Level 0 maps to Prefabs/LevelData/LevelData1, and a missing prefab yields null.
        string path = levelDataPath + "LevelData" + (level + 1);
        GameObject prefab = (GameObject)Resources.Load(path);
        LevelData data = prefab != null ? prefab.GetComponent<LevelData>() : null;
        return data;
    }

    public int UnlockJerseyAtLevel(int n)
    {
        int level = 0;
        // Scans from the lowest level and returns the first one-based level whose data lists
        // jersey n, so 3 if index 2 lists it, or -1 if no level does.
        for (int i = 0; i < levelData.Length; i++)
        {
            LevelData data = GetLevelData(i);
            if (data.unlockJerseys.Contains(n))
            {
                return i + 1;
            }
        }
        return -1;
    }

    public int UnlockStarAtLevel(int n)
    {
        int level = 0;
        for (int i = 0; i < levelData.Length; i++)
        {
            LevelData data = GetLevelData(i);
            if (data.unlockStars.Contains(n))
            {
                return i + 1;
            }
        }
        return -1;
    }

    public void UnlockAllForCurrentLevel()
    {
        // The range includes the current level, so every level's rewards up to it are passed to
        // the store again.
        for (int i = 0; i <= currentLevel; i++)
        {
            LevelData data = GetLevelData(i);
            store.Unlock(data);
        }
    }

    void CalculateLevel()
    {
        int targetLevel = 0;
        // Searching from the top finds the highest threshold met; 160 XP stops at 150, index 3.
        for (int i = levelData.Length - 1; i >= 0; i--)
        {
            if (_currentXP >= levelData[i])
            {
                targetLevel = i;
                break;
            }
        }

        // Steps one level at a time so each level gained gets its own onLevelChange and milestone
        // event.
        while(_currentLevel != targetLevel)
        {
            _currentLevel++;
            LoadLevelData(_currentLevel);
            if (onLevelChange != null && currentLevelData != null)
            {
                onLevelChange(_currentLevel, currentLevelData);
                string nextLevelName,levelName;
                // Levels below 10 get a zero pad, so level 5 is sent as Level05.
                if(_currentLevel < 10)
                { nextLevelName = "Level0" + (_currentLevel + 1); levelName = "Level0" + (_currentLevel); }
                else
                { nextLevelName = "Level" + (_currentLevel + 1); levelName = "Level" + (_currentLevel); }
                eventsDirector.SendmilestoneAchievedEvent(levelName);
            }
        }

        _currentLevel = targetLevel;
    }

    public void GiveXP(float xp)
    {
        currentXP = _currentXP + xp;
        CalculateLevel();
        // Reports the level after every XP gain, whether or not it changed.
        achievementsDirector.ReachLevel(_currentLevel);
    }

    void ShowInitMessage()
    {
        Debug.Log("Current Player Level is " + currentLevel + " and XP is " + currentXP);
    }

    public void ResetLevel()
    {

    }
}
