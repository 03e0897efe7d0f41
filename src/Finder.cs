using UnityEngine;

/// <summary>
/// Component lookups over a whole object tree.
/// </summary>
public static class Finder
{
    /// <summary>
    /// Every T on the object and its descendants, inactive ones included.
    /// </summary>
    public static T[] GetCompsInChildren<T>(GameObject target) where T : Component
    {
        if (target == null)
        {
            return new T[0];
        }
        return target.GetComponentsInChildren<T>(true);
    }
}
