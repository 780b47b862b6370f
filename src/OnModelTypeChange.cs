/// <summary>
/// Passes the new model type as a string, not as a PlayerModelType value.
/// </summary>
public delegate void OnModelTypeChange(string modelType);
