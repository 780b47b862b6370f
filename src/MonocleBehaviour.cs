/*
 * Base of the game's behaviours. A behaviour calls Initialize at the end of its Init, and its
 * public methods guard with NotInitialized (or the initialized flag) so calls made before Init do
 * nothing. It declares no Unity message, so subclasses keep their own Awake, Start and Update.
 */
using UnityEngine;

public class MonocleBehaviour : MonoBehaviour
{
    protected bool initialized;

    private bool warnedNotInitialized;

    protected void Initialize()
    {
        initialized = true;
    }

    /// <summary>
    /// True until Initialize has run. The first early call on each object logs a warning.
    /// </summary>
    protected bool NotInitialized()
    {
        if (!initialized && !warnedNotInitialized)
        {
            warnedNotInitialized = true;
            Debug.LogWarning(GetType().Name + " on " + name + " used before Init");
        }

        return !initialized;
    }
}
