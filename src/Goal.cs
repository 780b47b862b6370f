/*
 * A goal placed on the grid line after every few players. PlayerDirector makes it, gives it a
 * model and a cell, keeps it in its goals list and asks IsInRange when a kick is planned. The
 * goal takes a line of its own. The ball entering its trigger (a collider tagged "Ball") tells the
 * camera director, once per goal, which raises GameDirector's onGoal, and then ends the goal slow
 * motion. A destroyed goal leaves PlayerDirector's list.
 */
using UnityEngine;

[RequireComponent(typeof(ActorModel))]
[RequireComponent(typeof(ActorGridMovement))]
public class Goal : Actor
{
    private PlayerDirector director;
    private NeoCameraDirector cameraDirector;
    private string ballTag = "Ball";
    private bool ballEntered;

    /// <summary>
    /// The goal's cell, as a copy: callers that shift it to place a goalkeeper leave the goal
    /// where it is.
    /// </summary>
    public GridPosition position
    {
        get
        {
            GridPosition p = movementController.gridPosition;
            return p == null ? null : new GridPosition(p.x, p.z);
        }
    }

    public void Init(PlayerDirector d, GridDirector g, NeoCameraDirector c)
    {
        director = d;
        cameraDirector = c;
        ++d.totalIndex;
        ballEntered = false;
        Init(g);
    }

    public void SetPosition(GridPosition p)
    {
        movementController.SetPosition(p);
    }

    /// <summary>
    /// How many rows ahead of p the goal lies, when that is 1 to steps rows; otherwise -1. A goal
    /// at row 12 seen from row 8 gives 4 for steps 4 or more.
    /// </summary>
    public int IsInRange(GridPosition p, int steps)
    {
        GridPosition goalPos = movementController.gridPosition;

        if (NotInitialized() || p == null || goalPos == null)
        {
            return -1;
        }

        int dz = goalPos.z - p.z;

        return (dz > 0 && dz <= steps) ? dz : -1;
    }

    void OnTriggerEnter(Collider c)
    {
        if (!initialized || ballEntered || c.tag != ballTag)
        {
            return;
        }

        ballEntered = true;
        cameraDirector.CameraOnGoalEnter();
        cameraDirector.ResetCamera();
    }

    void OnDestroy()
    {
        if (director != null)
        {
            director.goals.Remove(this);
        }
    }
}
