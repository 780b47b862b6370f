/// <summary>
/// Hands each listener the whole InputEvent, with no separate type or direction arguments.
/// </summary>
public delegate void OnPlayerInput(InputEvent e);
