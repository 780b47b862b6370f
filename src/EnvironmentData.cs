/*
 * Pairs environment prefabs with their EnvironmentType; Unity serializes these [Serializable]
 * classes, so EnvironmentData's public list can be edited in the Inspector.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EnvironmentDetails
{
    public GameObject           environmentPrefab;
    public EnvironmentType environmentType;
}

[Serializable]
public class EnvironmentObject
{
    public GameObject           obj;
    public EnvironmentType type;
}

public class EnvironmentData : MonoBehaviour
{
    /// <summary>
    /// Despite its name, this list holds EnvironmentObject entries, not EnvironmentDetails.
    /// </summary>
    public List<EnvironmentObject> environmentDetails = new List<EnvironmentObject>();
}
