/*
 * A track segment that holds one environment model as its child and moves to a z slot given by its
 * sequence number.
 */
using UnityEngine;

public class Platform : MonocleBehaviour
{
    GameObject environment;
    PlatformsDirector director;
    const float platformDepth = 94.5f;

    public void Init(PlatformsDirector d)
    {
        director = d;
        Initialize();
    }

    public void LoadEnvironment(GameObject obj)
    {
        if (environment != null)
        {
            // The previous environment is destroyed first, so each platform holds only one.
            Destroy(environment);
        }
        environment = Instantiate(obj);
        environment.transform.SetParent(transform);
        environment.transform.localPosition = Vector3.zero;
    }

    public void ResetToEnd(int count)
    {
        // z is platformDepth times count, so count 2 gives 189.
        transform.localPosition = new Vector3(
            transform.position.x,
            transform.position.y,
            platformDepth * count
        );
    }
}
