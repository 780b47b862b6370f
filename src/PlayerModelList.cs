/*
 * Serializable player model sets, each pairing PlayerModelType values with objects under a
 * typeName used to pick the set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PlayerModelUnit
{
    public PlayerModelType type;
    public GameObject obj;
}

[Serializable]
public class PlayerModelList
{
    public string typeName;
    public List<PlayerModelUnit> playerModels;

    public GameObject GetPlayerModel(PlayerModelType t)
    {
        return playerModels.Find(x => x.type == t).obj;
    }
}
