/// <summary>
/// Parameterless void callback; OnRestoreFinished, not this one, carries the success flag.
/// </summary>
public delegate void OnRestoreStarted();
