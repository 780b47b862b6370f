/// <summary>
/// Takes no arguments and returns nothing; no failure reason or code is passed.
/// </summary>
public delegate void AdFailed();
