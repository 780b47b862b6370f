/// <summary>
/// Receives the toggle's new state as a bool rather than reading it back.
/// </summary>
public delegate void OnChangeToggleState(bool state);
