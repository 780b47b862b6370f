/// <summary>
/// Parameterless void callback, so any state the listener needs must be captured beforehand.
/// </summary>
public delegate void AnimationCallback();
