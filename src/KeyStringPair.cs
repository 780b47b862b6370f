/*
 * Holds a name and resource path as one Unity-serializable record.
 */
using System;
using UnityEngine;

[Serializable]
public class KeyStringPair
{
    public string name;
    public string resourcePath;
}
