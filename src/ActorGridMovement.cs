/*
 * Keeps an actor's grid position, grid point and world position in step. Assigning gridPosition
 * resolves a grid point through the grid and assigns gridPoint, whose setter calls the virtual
 * MoveTo. The base MoveTo snaps the transform; subclasses can animate instead, using the stored
 * callback and currentTween. SetPosition writes the backing fields directly, so it places the
 * actor without invoking MoveTo. Init must run first, since every call checks initialization.
 */
using UnityEngine;
using DG.Tweening;

public class ActorGridMovement : MonocleBehaviour
{

    protected GridDirector grid;
    protected Transform actorTransform;

    GridPosition _gridPosition;
    GridPoint _gridPoint;

    public GridPoint gridPoint {
      get {
        return _gridPoint;
      }
      set {
        _gridPoint = value;
        MoveTo();
      }
    }

    public GridPosition gridPosition {
      get {
        return _gridPosition;
      }
      set {
        _gridPosition = value;
        // This uses the ignoreBounds field set by IgnoreGridBounds, not the flag passed to Move.
        gridPoint = grid.GetGridPointAt(_gridPosition, ignoreBounds);
      }
    }
   
    public float moveSpeed;

    protected MovementCallback cb;

    [HideInInspector]
    public bool isMoving = false;

    [HideInInspector]
    public Sequence currentTween;

    bool ignoreBounds = false;

    void Awake() {
      currentTween = DOTween.Sequence();
    }

    public void Init (Transform a, GridDirector g) {
      grid = g;
      actorTransform = a;

      Initialize();
    }

    public virtual void MoveTo() {
      if (initialized) actorTransform.position = grid.GetWorldPoint(gridPoint);
    }

    public void SetPosition(GridPosition p) {
      if (NotInitialized()) return;

      _gridPosition = p;
      _gridPoint = grid.GetGridPointAt(p);
      actorTransform.position = grid.GetWorldPoint(p);
    }

    public void SetPosition(GridPoint p) {
      if (NotInitialized()) return;

      _gridPoint = p;
      actorTransform.position = grid.GetWorldPoint(p);
    }

    public void SetPosition(int x, int z, bool ignoreBounds = false) {
      if (NotInitialized()) return;

      _gridPosition = new GridPosition(x, z);
      _gridPoint = grid.GetGridPointAt(_gridPosition, ignoreBounds);
      actorTransform.position = grid.GetWorldPoint(_gridPosition, ignoreBounds);
    }

    /// <summary>
    /// The steps and ig only shape the target cell. Any previous callback is replaced, or cleared
    /// when c is null.
    /// </summary>
    public void Move(GridDirection d, int steps = 1, MovementCallback c = null, bool ig = false) {
      if (NotInitialized()) return;

      if (c != null) {
        cb = c;
      }
      else {
        cb = null;
      }

      gridPosition = grid.GetNextGridPosition(gridPosition, d, steps, ig);
    }

    public void IgnoreGridBounds(bool t = true) {
      ignoreBounds = t;
    }

}
