using UnityEngine;

/// <summary>
/// One live instance per type: Awake keeps it, and Instance gives it, e.g. UILoading.Instance.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T m_instance;

    public static T Instance
    {
        get { return m_instance; }
    }

    public virtual void Awake()
    {
        m_instance = (T)this;
    }
}
