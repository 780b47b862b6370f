/// <summary>
/// Parameterless void callback; the listener receives no camera or position data at all.
/// </summary>
public delegate void CameraCallback();
