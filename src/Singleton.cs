/*
 * Gives T one live instance through Instance. A destroyed instance compares equal to null, so the
 * cache is refreshed: first from a T already in the scene, otherwise from a new GameObject named
 * after T that carries T. AddComponent also adds the components T requires.
 */
using UnityEngine;

public class Singleton<T> : MonocleBehaviour where T : MonocleBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Object.FindObjectOfType<T>();
            }

            if (instance == null)
            {
                GameObject holder = new GameObject(typeof(T).Name);
                instance = holder.AddComponent<T>();
            }

            return instance;
        }
    }
}
