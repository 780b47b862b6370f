/// <summary>
/// Receives the signed-in player's id as a string; AchievementsDirector.OnSignIn ignores it.
/// </summary>
public delegate void OnSignIn(string playerId);
