/// <summary>
/// Records one grid move as a direction and an integer step.
/// </summary>
public class MovementHistory
{
    public GridDirection direction;

    public int step;

    public MovementHistory(GridDirection d, int s)
    {
        direction = d;
        step = s;
    }
}
