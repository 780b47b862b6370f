/// <summary>
/// Passes both the current level number and its LevelData, so listeners need no lookup.
/// </summary>
public delegate void OnLevelChange(int currentLevel, LevelData data);
