/// <summary>
/// Parameterless void callback; unlike the OnApplicationPause message, no paused flag is passed.
/// </summary>
public delegate void OnGamePaused();
