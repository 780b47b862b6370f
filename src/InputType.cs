/*
 * The kind of touch PlayerInput reports in an InputEvent.
 */
public enum InputType
{
    TAP,
    SWIPE,
    HOLD,
    DRAW
}
