/*
 * Serializable pairing of a StarMode value with its entry effect object.
 */
using System;
using UnityEngine;

[Serializable]
public class StarModeEntryEffect
{
    public StarMode type;
    public GameObject effect;
}
