/*
 * Base class for grid actors. Awake fetches the model and movement components from the same
 * object. Init then gives them the grid, setting up the model before the movement and the actor
 * itself last.
 */
using UnityEngine;

public class Actor : MonocleBehaviour
{
    protected GridDirector grid;
    [HideInInspector]
    public ActorModel modelController;
    [HideInInspector]
    public ActorGridMovement movementController;
    
    public Actor() { }

    // Use this for initialization
    protected virtual void Awake() {
      modelController = GetComponent<ActorModel>();
      movementController = GetComponent<ActorGridMovement>();
    }
    
    public void Init (GridDirector g) {
      grid = g;
      modelController.Init();
      movementController.Init(this.transform, g);
      Initialize();
    }
    
}
