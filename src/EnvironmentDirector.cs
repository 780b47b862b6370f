/*
 * Spawns the opening stadium, a sky box and the platform spawner as children of this object, then
 * updates the environment from the camera position. Init must run before UpdateEnvironment,
 * because SpawnObjects is what sets platformsDirector. Each update removes the stadium once the
 * camera has passed it and hands the camera position to PlatformsDirector.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each entry pairs an environment type with a count; the whole list is handed to
/// PlatformsDirector.Init.
/// </summary>
[System.Serializable]
public class EnvironmentOrderData{

    public EnvironmentType type;
    public int count;
}

// Environment Director Controls all the platforms and stadium;
public class EnvironmentDirector : MonoBehaviour {

    // Assign from Editor;
    public GameObject FakeSkyBox;
    public GameObject PlatformSpawner;
    public GameObject InitialStadium;
    public Vector3 initialPlatformOffset;
    public Vector3 initialStadiumOffset;

    PlatformsDirector platformsDirector;
    [HideInInspector]
    public GameDirector gameDirector;
    GameObject initialStadiumObject;
    PlatformController platformController;
    // Order of Environments; 
    public List<EnvironmentOrderData> environmentOrder;
    public void Init(GameDirector d)
    {
        gameDirector = d;
        SpawnObjects();
    }

    void SpawnObjects()
    {
        initialStadiumObject = Instantiate(InitialStadium);
        initialStadiumObject.transform.parent = transform;
        initialStadiumObject.transform.localPosition = initialStadiumOffset;
        GameObject skyBoxGameObject = Instantiate(FakeSkyBox, Vector3.zero, Quaternion.identity);
        skyBoxGameObject.transform.parent = transform;
        skyBoxGameObject.transform.position = Vector3.zero;
        // The sky box receives this director in its Init call.
        skyBoxGameObject.GetComponent<NeoSkyboxController>().Init(this);

        GameObject platformSpawnerTemp = Instantiate(PlatformSpawner, Vector3.zero, Quaternion.identity);
        platformSpawnerTemp.transform.parent = transform;
        platformsDirector = platformSpawnerTemp.GetComponent<PlatformsDirector>();
        // The platforms director is initialised before the spawner is moved to
        // initialPlatformOffset.
        platformsDirector.Init(gameDirector, environmentOrder);
        platformSpawnerTemp.transform.position = initialPlatformOffset;
    }
    public void UpdateEnvironment(Vector3 camPosition)
    {
        // After Destroy, Unity's overloaded null comparison reports the object as null, so the
        // stadium is destroyed only once.
        if (initialStadiumObject != null)
        {
            // The stadium is removed once it lies more than 50 units behind the camera in z. A
            // stadium at z 10 with the camera at z 61 gives -51, so it is destroyed.
            if ((initialStadiumObject.transform.position - camPosition).z < -50.0f)
            {
                Destroy(initialStadiumObject);
            }
        }
		
        platformsDirector.UpdatePlatforms(camPosition);
    }
}
