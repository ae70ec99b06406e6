/*
 * Singleton base for a component type T that survives scene loads.
 */
using UnityEngine;

public class GenericSingletonClass<T> : MonoBehaviour where T : Component
{

    private static T instance;

    public static T Instance
    {
        get
        {
            // Lazy lookup: the first read returns an existing T from the scene if found, otherwise
            // it creates a GameObject named after T and adds one.
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    GameObject obj = new GameObject();
                    obj.name = typeof(T).Name;
                    instance = obj.AddComponent<T>();
                }
            }
            return instance;
        }
    }




    public virtual void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // The first instance to wake is kept; a later copy destroys its own GameObject.
        if (instance == null)
            instance = this as T;
        else if ((Object)instance != this)
            Destroy(gameObject);
    }


}
