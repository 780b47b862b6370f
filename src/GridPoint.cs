/*
 * Holds a world-space grid point. The three-argument constructor takes x, y, z in that order and
 * stores y as y_base.
 */
using System;
using UnityEngine;

[Serializable]
public class GridPoint
{
	public float x, z, y_base;
	
	public GridPoint()
	{
		this.x = 0;
		this.z = 0;
		this.y_base = 0;
	}
	
	public GridPoint(float _x, float _y, float _z)
	{
		this.x = _x;
		this.z = _z;
		this.y_base = _y;
	}

	public override string ToString()
	{
		return "Grid Point : x = " + x + ", y_base = " + y_base + ", z = " + z; 
	}
}
