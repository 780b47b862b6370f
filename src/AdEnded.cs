/// <summary>
/// Takes no arguments and returns nothing, so listeners learn only that it fired.
/// </summary>
public delegate void AdEnded();
