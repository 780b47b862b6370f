/*
 * Recycles a fixed set of child platforms into an endless track. Whenever a platform falls behind
 * the camera, it moves to the next slot ahead and takes the environment model that the order list
 * assigns to that slot. Shared counters track the slots used, the position in the order list and
 * how many platforms the current environment has had.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlatformsDirector : MonocleBehaviour
{
    public float offsetPlatform;
    [HideInInspector]
    public Platform[] platforms;
    List<GameObject> platformObjects;
	//Surroundings
    private List<EnvironmentObject> environments;
    List<EnvironmentOrderData> order;
    int platformCount;
    int environmentCount;
    int noOfPlatformsOfEnvironment;

    void Awake()
    {
        platforms = GetComponentsInChildren<Platform>();
        platformObjects = new List<GameObject>();
        for (int i = 0; i < platforms.Length; i++)
            platformObjects.Add(platforms[i].gameObject);
    }

    public void Init(GameDirector d, List<EnvironmentOrderData> o)
    {
        environments = d.mainDirector.mainTextureDirector.environmentData;
        order = o;
        platformCount = 0;
        environmentCount = 0;
        noOfPlatformsOfEnvironment = 0;
        SetupPlatforms();
        Initialize();
    }

    void SetupPlatforms()
    {
        for (int i = 0; i < platforms.Length; i++)
        {
            platforms[i].Init(this);
            //add a new platform
            CreatePlatform(platforms[i]);
        }
    }

    private void CreatePlatform(Platform p)
    {
        if (environments.Count == 0)
        {
            Debug.Log("ENVIRON DATA EMPTY!");
            return;
        }
        // The order list wraps by modulo, and an environment type with no data falls back to the
        // first entry.
        EnvironmentObject newEnv = environments.Find(e => e.type == order[environmentCount % order.Count].type);
        if(newEnv == null)
        {
            newEnv = environments[0];
        }
        p.LoadEnvironment(newEnv.obj);
        p.ResetToEnd(platformCount);
        noOfPlatformsOfEnvironment++;
        // An entry with count 4 gives four consecutive platforms its environment before moving on.
        if (noOfPlatformsOfEnvironment >= order[environmentCount % order.Count].count)
        {
            environmentCount++;
            noOfPlatformsOfEnvironment = 0;
        }
        platformCount++;
    }

    public void UpdatePlatforms(Vector3 camPos)
    {
        for (int i = 0; i < platforms.Length; i++)
        {
            if (platforms[i].transform.position.z < camPos.z - offsetPlatform)
            {
                CreatePlatform(platforms[i]);
            }
        }
    }
}
