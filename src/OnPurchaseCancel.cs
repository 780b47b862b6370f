/// <summary>
/// Parameterless void callback; which purchase was cancelled is not passed to listeners.
/// </summary>
public delegate void OnPurchaseCancel();
