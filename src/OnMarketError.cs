/// <summary>
/// Passes the market error as a bare int code, with no message string.
/// </summary>
public delegate void OnMarketError(int errorCode);
