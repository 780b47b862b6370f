/// <summary>
/// Takes no arguments and returns nothing; a listener can't tell which ad started.
/// </summary>
public delegate void AdStarted();
