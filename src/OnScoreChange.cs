/// <summary>
/// Passes the score as an int, the only data each subscribed listener receives.
/// </summary>
public delegate void OnScoreChange(int score);
