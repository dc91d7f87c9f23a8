using UnityEngine;

/// <summary>
/// Base of the scene singletons. instance is the object of type T found in the scene, cached; it is
/// null when there is none, and nothing is ever created here. Subclasses may set _instance
/// themselves in Awake.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (T)FindObjectOfType(typeof(T));
            }
            return _instance;
        }
    }

    /// <summary>
    /// Clears the cached instance when it is this object. A subclass that declares its own
    /// OnDestroy without override hides this one, and the cache then clears on the next look-up
    /// after the object is gone.
    /// </summary>
    protected virtual void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
