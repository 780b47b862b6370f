/*
 * Which restricted edge of the grid a cell lies on, NONE when it lies on none.
 */
public enum GridEdge
{
    NONE,
    LEFT,
    RIGHT,
    TOP,
    BOTTOM
}
