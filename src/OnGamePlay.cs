/// <summary>
/// Parameterless void callback; listeners receive no level, score or other state with it.
/// </summary>
public delegate void OnGamePlay();
