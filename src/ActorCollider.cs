/*
 * Passes trigger enters and exits from colliders with one chosen tag to bound callbacks. Each
 * callback receives the actor of type T found in the other collider's parents.
 */
using UnityEngine;

public class ActorCollider<T> : MonocleBehaviour where T : Actor
{
    public delegate void OnCollide(T obj);
    event OnCollide OnEnter;
    event OnCollide OnExit;

    public T collisionObject;

    string tg;

    /// <summary>
    /// Handlers are added rather than replaced, so calling this again stacks them, while the tag is
    /// overwritten.
    /// </summary>
    public void BindTriggers(string t, OnCollide onEnter = null, OnCollide onExit = null) {

      if (onEnter != null) {
        OnEnter += onEnter;
      }

      if (onExit != null) {
        OnExit += onExit;
      }

      tg = t;
    }

    void OnTriggerEnter(Collider c) {
      if (c.tag == tg && OnEnter != null) {
        // The actor of the collider that entered, so each event names the actor that collided.
        collisionObject = c.GetComponentInParent<T>();

        OnEnter(collisionObject);
      }
    }

    void OnTriggerExit(Collider c) {
      if (c.tag == tg && OnExit != null) {
        collisionObject = c.GetComponentInParent<T>();

        OnExit(collisionObject);
      }
    }

    /// <summary>
    /// Clearing the handlers drops the references to listeners once this object is destroyed.
    /// </summary>
    void OnDestroy() {
      OnExit = null;
      OnEnter = null;
      collisionObject = null;
    }
}
