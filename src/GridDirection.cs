/*
 * A step on the grid: LEFT and RIGHT change the column x, UP and DOWN the row z.
 */
public enum GridDirection
{
    LEFT,
    RIGHT,
    UP,
    DOWN
}
