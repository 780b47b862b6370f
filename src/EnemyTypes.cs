/*
 * Holds designer-set spawn tables and picks enemies from them by score. For regular enemies and
 * goalkeepers, a matching score band is chosen at random, falling back to all bands, and an entry
 * is drawn by weighted probability. Special enemies use the first band containing the score, and
 * HasSpecialOnLine decides which lines get one. RangeSetInt and RangeSetFloat supply the inclusive
 * ranges used for score bands and rolled enemy stats.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class RangeSetInt {
    public int Maximum;
    public int Minimum;

    public RangeSetInt (int min, int max) {
        Minimum = min;
        Maximum = max;
    }

    public int GetRandom () {
        // Adds 1 because the integer Random.Range excludes its maximum; a 2-4 range yields 2, 3 or
        // 4.
        return UnityEngine.Random.Range(this.Minimum,this.Maximum + 1);
    }

    public bool ContainsValue(int value) { 
        return (Minimum.CompareTo(value) <= 0) && (value.CompareTo(Maximum) <= 0); 
    }

};

[System.Serializable]
public class RangeSetFloat {
    public float Maximum;
    public float Minimum;

    public float GetRandom () {
        // The float Random.Range includes both ends.
        return UnityEngine.Random.Range(this.Minimum,this.Maximum);
    }
}

// SPECIAL
[System.Serializable]
public class EnemySpecialLevelData {
    public string name;
    public RangeSetInt score;
    public RangeSetInt repeatInLines;
    public List<EnemyGroup> enemies;
}

// GOALKEEPERS
[System.Serializable]
public class EnemyGoalKeeperData {
    public string name;
    public RangeSetInt score;
    public List<EnemyGroup> goalies;
}

public class EnemyTypes : MonocleBehaviour {

    public List<EnemyLevelData> levelData;
    public List<EnemySpecialLevelData> specialLevelData;
    public List<EnemyGoalKeeperData> goalKeeperData;

    public List<Vector2> offsets;

    public event OnModelTypeChange onModelTypeChange;

    public void Init () {
        Initialize();
    }

    string _currentModelType;
    public string currentModelType {
        get { return _currentModelType; }
        set {
                // Raises the event on every assignment, even when the value is unchanged.
                _currentModelType = value;
                if (onModelTypeChange != null) {
                    onModelTypeChange(_currentModelType);
                }
            }
    }

    public GameObject GetCurrentType (int score) {

        List<EnemyLevelData> checkLevel = levelData.FindAll(delegate(EnemyLevelData d)
        {
            return d.score.ContainsValue(score);
        });
        if (checkLevel.Count < 1) {
            checkLevel = levelData;
        }
        EnemyLevelData l = checkLevel[UnityEngine.Random.Range(0,checkLevel.Count)];
        float prR = 0;
        for (int j = 0; j < l.enemies.Count; j++) {
            prR += l.enemies[j].probability;
        }
        // Weighted pick: add weights until the running total reaches rand, then take the last
        // entry added. Weights 1 and 3 give a total of 4, and a rand of 2.5 passes 1 and reaches 4
        // at entry 1. A rand of 0 adds nothing, so Mathf.Max returns entry 0.
        float rand = UnityEngine.Random.Range(0,prR);
        float ccP = 0;
        int o = 0;
        while (ccP < rand && o < l.enemies.Count) {
            ccP += l.enemies[o++].probability;
        }

        return l.enemies[Mathf.Max(0,o-1)].enemy;

    }

    // GOALKEEPERS
    public GameObject GetGoalKeeper(int score) {
        List<EnemyGoalKeeperData> checkLevel = goalKeeperData.FindAll(delegate(EnemyGoalKeeperData d)
        {
            return d.score.ContainsValue(score);
        });
        if (checkLevel.Count < 1) {
            checkLevel = goalKeeperData;
        }
        EnemyGoalKeeperData l = checkLevel[UnityEngine.Random.Range(0,checkLevel.Count)];
        float prR = 0;
        for (int j = 0; j < l.goalies.Count; j++) {
            prR += l.goalies[j].probability;
        }
        float rand = UnityEngine.Random.Range(0,prR);
        float ccP = 0;
        int o = 0;
        while (ccP < rand && o < l.goalies.Count) {
            ccP += l.goalies[o++].probability;
        }

        return l.goalies[Mathf.Max(0,o-1)].enemy;
    }

    //SPECIAL LEVELS METHODS
    public bool HasSpecialOnLine (int score, int lineNo) {
        EnemySpecialLevelData sD = specialLevelData.Find(delegate(EnemySpecialLevelData d)
        {
            return d.score.ContainsValue(score);
        });
        if (sD == null) {
            return false;
        }
        if (lineNo > 0 && lineNo % sD.repeatInLines.GetRandom() == 0) {
            return true;
        }
        return false;
    }

    public GameObject GetSpecialEnemy (int score, int lineNo) {

        EnemySpecialLevelData sD = specialLevelData.Find(delegate(EnemySpecialLevelData d)
        {
            return d.score.ContainsValue(score);
        });
        if (sD == null) {
            // Falls back to the first special band when none contains the score.
            sD = specialLevelData[0];
        }
        if (sD.enemies.Count < 1) {
            return null;
        }
        float prR = 0;
        for (int j = 0; j < sD.enemies.Count; j++) {
            prR += sD.enemies[j].probability;
        }
        float rand = UnityEngine.Random.Range(0,prR);
        float ccP = 0;
        int o = 0;
        while (ccP < rand && o < sD.enemies.Count) {
            ccP += sD.enemies[o++].probability;
        }

        return sD.enemies[Mathf.Max(0,o-1)].enemy;
    }

    public int GetScoreOffset (int average) {
        int r = 0;
        // Scans from the end and returns y of the first entry whose x is below average, or 0 if
        // none is. With offsets (10,1) and (50,3), an average of 60 gives 3, 30 gives 1 and 5
        // gives 0.
        for (int i = offsets.Count-1;i >= 0; i--) {
            if (average > offsets[i].x) {
                r = (int)offsets[i].y;
                break;
            }
        }
        return r;
    }

}
