/*
 * Keeps the blaze-mode particle object following the camera along z, at a fixed x and y taken from
 * offset, once Init has run.
 */
using UnityEngine;

public class BlazeModeParticles : MonocleBehaviour {
	Transform camTransform;
	public Vector3 offset;
	
	public void Init(GameDirector g){
		camTransform = g.cameraDirector.transform;
        Initialize();
	}

	void LateUpdate () {
        if (!initialized)
            return;
        transform.position = new Vector3(
          offset.x,
          offset.y,
          camTransform.position.z + offset.z
        );
	}
}
