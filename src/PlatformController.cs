/*
 * Keeps a fixed ring of platform objects along z and moves them relative to the camera. Init
 * stores the camera transform, resets the counters and sets up the first three platforms, so
 * platforms needs at least three entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlatformController : MonocleBehaviour{
	private EnvironmentDetails environmentDetails;
	private Transform mainCamera;

	private int platformsSpawned;
	private int platformCounter;

	public int platformDepth;
	public float offsetPlatform;
	public int repeatPlatform;

	public List<EnvironmentDetails> environments;
    public GameObject[] platforms;

    private GameObject tempEnv;
    private bool ini;

	public void Init(Transform t)
	{
		mainCamera = t;

		platformsSpawned = 0;
		platformCounter = 0;

        ini = true;
           
		Initialize ();

		StartSetup ();
	}

    private void StartSetup()
    {
        for (int i = 0; i < 3; i++)
        {
            platformsSpawned++;
            SetupPlatform(platforms[i]);
        }
    }

    void Update ()
    {
	}

    private void IteratePlatform()
    {
        for (int i = 0; i < platforms.Length; i++)
        {
            // A platform more than offsetPlatform behind the camera jumps forward by the ring's
            // full length. With 4 platforms of depth 20 it moves 80 units and lands just after the
            // frontmost one.
            if(platforms[i].transform.position.z < mainCamera.transform.position.z - offsetPlatform)
            {
                
                platforms[i].transform.position = new Vector3(platforms[i].transform.position.x, platforms[i].transform.position.y, platforms[i].transform.position.z + (platforms.Length * platformDepth));
                platformsSpawned++;
                SetupPlatform(platforms[i]);
                
            }
        }
    }

    void SetupPlatform(GameObject o)
    {
    }
}
