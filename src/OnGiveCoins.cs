/// <summary>
/// Carries the number of coins as an int, the only data listeners receive.
/// </summary>
public delegate void OnGiveCoins(int coins);
