/*
 * Gives each component type T one shared instance that survives scene loads. Instance returns an
 * existing T from the scene, or creates a hidden, unsaved object holding a new T. Awake keeps the
 * first instance and destroys any later object of the same type.
 */
using UnityEngine;

/// <summary>
/// Inherit from this base class to create a singleton.
/// e.g. public class MyClassName : SingeltonBase<MyClassName> {}
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : Component
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(T)) as T;

                if (_instance == null)
                {
                    var go = new GameObject
                    {
                        hideFlags = HideFlags.HideAndDontSave
                    };
                    _instance = go.AddComponent(typeof(T)) as T;
                }
            }

            return _instance;
        }
    }

    public virtual void Awake()
    {
        DontDestroyOnLoad(gameObject);

        if (_instance == null)
        {
            _instance = this as T;
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }
    }
}
