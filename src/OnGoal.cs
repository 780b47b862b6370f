/// <summary>
/// Parameterless void callback; neither the Goal object nor any score is passed along.
/// </summary>
public delegate void OnGoal();
