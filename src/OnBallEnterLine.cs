/// <summary>
/// Parameterless void callback; which line the ball entered is not passed along.
/// </summary>
public delegate void OnBallEnterLine();
