/// <summary>
/// Passes the new BallMovementType as an enum value, not as a string name.
/// </summary>
public delegate void OnTypeChange(BallMovementType type);
