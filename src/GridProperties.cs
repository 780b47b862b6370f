/*
 * Holds the grid origin, cell size, cell counts and edge clamps; only restrictMaxX defaults to
 * true.
 */
using System;
using UnityEngine;

[Serializable]
public class GridProperties
{
	public bool restrictMinX,
		restrictMinZ, restrictMaxZ, restrictMaxX = true;
	public GridPoint origin;
	public float width, length;
	public int totalX, totalZ;
}
