/*
 * Maps integer keys to StarPlayerData entries in an inspector-serializable dictionary.
 */
using UnityEngine;
[System.Serializable]
public class StarDict : SerializableDictionary<int, StarPlayerData>
{
}
public class StarPlayerSet : MonoBehaviour
{
    public StarDict starPlayerData = new StarDict();
}
