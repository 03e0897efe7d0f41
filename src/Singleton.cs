using System;

/// <summary>
/// Base of the plain (non-component) managers: Instance creates the object once, on first use.
/// The four hooks are driven by LocalDataManager through [SingletonData] methods, or called by the
/// class itself.
/// </summary>
public class Singleton<T> where T : class
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                // Non-public constructors are allowed, so a manager may keep its constructor private.
                _instance = (T)Activator.CreateInstance(typeof(T), true);
            }
            return _instance;
        }
    }

    /// <summary>Reads the manager's config rows (phase "Init").</summary>
    public virtual void InitLocalData()
    {
    }

    /// <summary>Subscribes to server and game events (phase "InitEventListener").</summary>
    public virtual void InitEventListener()
    {
    }

    /// <summary>Resets the manager's state for a newly created hero (phase "NewHeroData").</summary>
    public virtual void InitNewHeroData()
    {
    }

    /// <summary>Sets up the class's own fields.</summary>
    public virtual void InitClassData()
    {
    }
}
