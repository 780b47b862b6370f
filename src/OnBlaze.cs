/// <summary>
/// Parameterless void callback; OnBlazeAnimation, not this one, carries an active flag.
/// </summary>
public delegate void OnBlaze();
