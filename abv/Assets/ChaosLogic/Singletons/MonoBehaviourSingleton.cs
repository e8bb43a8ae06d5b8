using UnityEngine;

public abstract class MonoBehaviourSingleton<T> : zfMonoBehaviourSingleton<T> where T : MonoBehaviour
{
}
