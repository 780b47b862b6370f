/// <summary>
/// Parameterless void callback with no return value to mark the press handled.
/// </summary>
public delegate void OnBackButton();
