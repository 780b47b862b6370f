/*
 * Follows the camera in z at a fixed offset and spins the skybox about y each frame.
 */
using UnityEngine;

public class SkyboxController : MonocleBehaviour {
	Transform cameraTransform;
	public Vector3 offset;
	public int numberOfEnvironemnt;
	public float rotationMultiplier;
	Vector3 oldPos;

	public void Init(Transform cameraT){
		cameraTransform = cameraT;
        Initialize();
	}

	void LateUpdate () {
        if (!initialized)
            return;
        oldPos = transform.position;
		transform.position = new Vector3(oldPos.x,oldPos.y,offset.z + cameraTransform.position.z);
		// The turn rate in degrees per second is rotationMultiplier divided by
		// numberOfEnvironemnt, so 30 over 3 gives 10.
		transform.Rotate(0, rotationMultiplier * Time.deltaTime/ numberOfEnvironemnt, 0);
	}
}
