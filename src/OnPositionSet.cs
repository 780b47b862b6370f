/// <summary>
/// Receives the GridPosition that was set; GridPosition is a class, so listeners get a reference.
/// </summary>
public delegate void OnPositionSet(GridPosition position);
