using UnityEngine;

// Scene singleton: Instance is the component registered in Awake, else the one found in the scene.
public abstract class zfMonoBehaviourSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
            }
            return instance;
        }
    }

    public static T _
    {
        get { return Instance; }
    }

    protected virtual void Awake()
    {
        instance = this as T;
    }
}
