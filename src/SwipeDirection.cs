/*
 * The main direction of a swipe or hold. UP is the default of an InputEvent.
 */
public enum SwipeDirection
{
    UP,
    DOWN,
    LEFT,
    RIGHT
}
