/*
 * Plain serializable records grouping enemy prefabs with selection chances into named tiers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable lets Unity save these public fields and show them in the Inspector.
/// </summary>
[System.Serializable]
public class EnemyGroup
{
    public float probability;
    public GameObject enemy;
}

[System.Serializable]
public class EnemyLevelData
{
    public string name;
    public RangeSetInt score;
    public List<EnemyGroup> enemies;
}
