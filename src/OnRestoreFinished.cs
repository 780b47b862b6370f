/// <summary>
/// Receives whether the restore succeeded as a bool, with no error detail.
/// </summary>
public delegate void OnRestoreFinished(bool success);
