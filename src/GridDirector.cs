/*
 * Maps integer grid cells to world positions and steps positions around the grid, clamping at the
 * edges that GridProperties marks as restricted. Init caches the world-space bounds and must run
 * before the public methods, which otherwise return zero, null or BOTTOM. Movement code works in
 * GridPosition cells and converts them through GetGridPointAt, whose points all share the origin's
 * y_base.
 */
using UnityEngine;

public class GridDirector : MonocleBehaviour {
	public GridProperties properties;
	private GridPoint origin;
	private float minX, maxX, minZ, maxZ;
	public bool isDebug = true;

	public void Init()
	{
		origin = properties.origin;
		minX = origin.x;
		minZ = origin.z;
		// The max bound lies one full cell past the last index. With origin x 0, width 2 and
		// totalX 5, columns 0 to 4 map to 0 to 8, and maxX is 10.
		maxX = origin.x + (properties.totalX * properties.width);
		maxZ = origin.z + (properties.totalZ * properties.length);
		Initialize ();
	}

	void OnDrawGizmos()
	{
		if (isDebug) { DrawDebugLines(); }
	}

	public Vector3 GetWorldPoint(GridPosition p, bool ignoreBounds = false)
	{
		if (NotInitialized() || p == null) { return Vector3.zero; }

		GridPoint v = GetGridPointAt(p.x, p.z, ignoreBounds);

		return new Vector3(v.x, v.y_base, v.z);
	}

	public Vector3 GetWorldPoint(GridPoint p)
	{
		if (NotInitialized ()) { return Vector3.zero; }

		return new Vector3(p.x, p.y_base, p.z);
	}

	public GridPoint GetGridPointAt(int x, int z, bool ignoreBounds = false)
	{
		if (NotInitialized()) { return null; }

		float xPos = origin.x + properties.width * x;
		float zPos = origin.z + properties.length * z;

		// ignoreBounds skips every clamp below, so out-of-grid indices give coordinates past the
		// edges.
		if (ignoreBounds == true) { return new GridPoint (xPos, origin.y_base, zPos); }

		// Each edge clamps only when its restrict flag is set. With the example bounds, column -1
		// (x -2) becomes 0 and column 7 (x 14) becomes 10, one cell past the last column's 8.
		if (xPos < minX && properties.restrictMinX)
		{
			xPos = minX;
		}

		if (zPos < minZ && properties.restrictMinZ)
		{
			zPos = minZ;
		}

		if (xPos >= maxX && properties.restrictMaxX) 
		{
			xPos = maxX;
		}

		if (zPos > maxZ && properties.restrictMaxZ)
		{
			zPos = maxZ;
		}
			
		return new GridPoint (xPos, origin.y_base, zPos);
	}

	public GridPoint GetGridPointAt(GridPosition p, bool ignoreBounds = false)
	{
		if (NotInitialized()) { return null; }

		return GetGridPointAt (p.x, p.z, ignoreBounds);
	}

	public GridEdge IsOnEdge(GridPosition p)
	{
		if (NotInitialized ()) { return GridEdge.BOTTOM; }

		// The checks run in this order, and each later match overwrites the earlier one. A corner
		// cell therefore reports BOTTOM or TOP rather than LEFT or RIGHT, and NONE is returned
		// when no restricted edge matches.
		GridEdge e = GridEdge.NONE;

		if (p.x <= 0 && properties.restrictMinX)
		{
			e = GridEdge.LEFT;
		}

		if (p.x >= properties.totalX - 1 && properties.restrictMaxX)
		{
			e = GridEdge.RIGHT;
		}

		if (p.z <= 0 && properties.restrictMinZ)
		{
			e = GridEdge.BOTTOM;
		}

		if (p.z >= properties.totalZ - 1 && properties.restrictMaxZ)
		{
			e = GridEdge.TOP;
		}

		return e;
	}

	public GridPosition GetNextGridPosition(GridPosition p, GridDirection d, int steps, bool ignoreBounds = false)
	{
		if (NotInitialized()) { return null; }

		int x = p.x;
		int z = p.z;

		switch (d)
		{
		case GridDirection.LEFT:
			x = p.x - steps;

			if (x < 0 && properties.restrictMinX && !ignoreBounds)
			{
				x = 0;
			}

			break;
		case GridDirection.RIGHT:
			x = p.x + steps;

			// Clamping here works on indices, not coordinates. From x 3, moving RIGHT 4 steps with
			// totalX 5 gives 7, which is clamped to the last column, 4.
			if(x > properties.totalX - 1 && properties.restrictMaxX && !ignoreBounds)
			{
				x = properties.totalX - 1;
			}
				
			break;
		case GridDirection.UP:
			z = p.z + steps;
				
			if(z > properties.totalZ - 1 && properties.restrictMaxZ && !ignoreBounds)
			{
				z = properties.totalZ - 1;
			}

			break;
		case GridDirection.DOWN:

			z = p.z - steps;

			if (z < 0 && properties.restrictMinZ && !ignoreBounds)
			{
				z = 0;
			}

			break;
		default:
			break;
		}

		return new GridPosition (x, z);
	}

	public GridPoint GetNextGridPoint(GridPosition p, GridDirection d, int steps)
	{
		if (NotInitialized()) { return null; }

		GridPosition next = GetNextGridPosition (p, d, steps);
		return GetGridPointAt (next.x, next.z);
	}

	/// <summary>
	/// The z difference is checked before x, so (0,0) to (2,1) gives UP, and two equal positions
	/// give LEFT.
	/// </summary>
	public GridDirection GetDirection(GridPosition first, GridPosition second)
	{
		if(first.z < second.z) { return GridDirection.UP; }

		if(first.z > second.z) { return GridDirection.DOWN; }

		if(first.x < second.x) { return GridDirection.RIGHT; }

		if(first.x > second.x) { return GridDirection.LEFT; }

		return GridDirection.LEFT;
	}

	private void DrawDebugLines()
	{
		// Recomputed here because OnDrawGizmos can run in the editor before Init has cached the
		// bounds.
		origin = properties.origin;
		minX = origin.x;
		minZ = origin.z;
		maxX = origin.x + (properties.totalX * properties.width);
		maxZ = origin.z + (properties.totalZ * properties.length);

		int x = properties.totalX;
		int z = properties.totalZ;

		Gizmos.color = Color.red;

		// Vertical Lines
		for (int i = 0; i <= x; i++)
		{
			// Lines are shifted back half a cell on both axes so each grid point sits at the
			// centre of a drawn cell. totalX + 1 and totalZ + 1 lines close the border.
			Gizmos.DrawLine(new Vector3(origin.x + (i * properties.width) - (properties.width * .5f), origin.y_base, origin.z - (properties.length * .5f)), new Vector3((origin.x + i * properties.width) - (properties.width * .5f), origin.y_base, (origin.z + z * properties.length) - (properties.length * .5f)));
		}

		// Horizontal Lines

		for (int j = 0; j <= z; j++)
		{
			Gizmos.DrawLine(new Vector3(origin.x - (properties.width * .5f), origin.y_base, (origin.z + (properties.length * j)) - (properties.length * .5f)), new Vector3((origin.x + x * properties.width) - (properties.width * .5f), origin.y_base, (origin.z + (properties.length * j)) - (properties.length * .5f)));
		}
	}
}
