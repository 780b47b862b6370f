/*
 * Names a grid cell by integer column x and row z. Equals treats two instances as equal when both
 * coordinates match, and the parameterless constructor gives cell (0, 0).
 */
using System;
using UnityEngine;

[Serializable]
public class GridPosition
{
	public int x, z;
	
	public GridPosition()
	{
		this.x = 0;
		this.z = 0;
	}
	
	public GridPosition(int _x, int _z)
	{
		this.x = _x;
		this.z = _z;
	}

	public override string ToString()
	{
		return "Grid Position : x = " + x + ", y = " + z; 
	}

	public override bool Equals (object obj)
	{
		if (obj == null)
		{
			return false;
		}

		GridPosition other = obj as GridPosition;

		if (other.x == this.x && other.z == this.z)
		{
			return true;
		}
		else
		{
			return false;
		}
	
	}

	public override int GetHashCode ()
	{
		return x * 31 + z;
	}
}
