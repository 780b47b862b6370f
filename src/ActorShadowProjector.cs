/*
 * Turns the shadow projector on when the ball is within 30 units of this object along z, and off
 * otherwise.
 */
using UnityEngine;

public class ActorShadowProjector : MonocleBehaviour
{

    Transform ballTransform;
    public Vector3 oldPosition;
    float oldZPosition;

    public GameObject shadowProjector;

    public ActorShadowProjector(){}

    public void Init (Transform c) {
      ballTransform = c;
      Initialize();
    }

    void LateUpdate()
    {

      if (!initialized) return;

      // Work is skipped while the ball's z is unchanged. For example, with this object at z 10 and
      // the ball at z 35 the gap is 25, so the shadow shows.
      if (ballTransform.position.z == oldZPosition) return;
      oldZPosition = ballTransform.position.z;

      if (Mathf.Abs(this.transform.position.z - ballTransform.transform.position.z) < 30f) {
        if (!shadowProjector.activeSelf) shadowProjector.SetActive(true);
      }
      else {
        shadowProjector.SetActive(false);
      }

    }

}
