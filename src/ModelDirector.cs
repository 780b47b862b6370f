/*
 * Holds the inspector-set model catalogs for ball, goal, players and enemies, and finds a player
 * or enemy set by typeName.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class KeyUnitPair
{
    public string name;
    public GameObject obj;
}

public class ModelDirector : MonocleBehaviour {
	public List<KeyStringPair> ballModels;
	public List<KeyUnitPair> goalModels;
	public List<PlayerModelList> playerModelList;
	public List<EnemyModelList> enemyModelList;

	public void Init(){
		Initialize();
	}

    /// <summary>
    /// List.Find returns null when no set has that typeName, so callers receive null.
    /// </summary>
    public PlayerModelList GetPlayerModelList(string currentType)
    {
        return playerModelList.Find(x => x.typeName == currentType);
    }

    public EnemyModelList GetEnemyModelList(string currentType)
    {
        return enemyModelList.Find(x => x.typeName == currentType);
    }
}
