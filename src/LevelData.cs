/*
 * Keeps progress in public fields that Unity serializes; JerseyType is an alias for int, so
 * jerseys are stored as plain integers.
 */
using System.Collections.Generic;
using UnityEngine;
using JerseyType = System.Int32;

public class LevelData : MonoBehaviour
{
    public List<JerseyType> unlockJerseys = new List<JerseyType>();
	public List<int>        unlockStars   = new List<int>();
	public int              coins         = 0;
}
