/// <summary>
/// The active flag lets one listener handle both starting and stopping the animation.
/// </summary>
public delegate void OnBlazeAnimation(bool active);
