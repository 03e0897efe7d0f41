using UnityEngine;

/// <summary>
/// Base of the component managers. Instance finds the component in the scene or creates it on a
/// new GameObject that survives scene loads; OnInit runs once per instance, whether the component
/// was placed in a scene or created here.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;
    private bool _inited;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<T>();
                }
                MonoSingleton<T> self = _instance as MonoSingleton<T>;
                if (self != null)
                {
                    self.InitOnce();
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// A subclass that declares its own Awake hides this one; Instance still runs OnInit then.
    /// </summary>
    protected virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
        }
        if (_instance == this)
        {
            InitOnce();
        }
    }

    private void InitOnce()
    {
        if (_inited)
        {
            return;
        }
        _inited = true;
        OnInit();
    }

    /// <summary>Runs once when the instance is set up.</summary>
    protected virtual void OnInit()
    {
    }
}
