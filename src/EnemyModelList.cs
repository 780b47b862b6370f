/*
 * Serializable enemy model sets, each pairing EnemyModelType values with model objects under a
 * typeName used to pick the set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EnemyModelUnit
{
    public EnemyModelType type;
    public GameObject obj;
}

[Serializable]
public class EnemyModelList
{
    public string typeName;
    public List<EnemyModelUnit> enemyModels;

    public GameObject GetEnemyModel(EnemyModelType t)
    {
        return enemyModels.Find(x => x.type == t).obj;
    }
}
