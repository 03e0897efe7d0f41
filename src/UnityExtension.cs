using FensaVel.UI;
using UnityEngine;

/// <summary>
/// The project's extension methods on engine types.
/// </summary>
public static class UnityExtension
{
    /// <summary>
    /// Depth-first search of the child tree by name (or path); null when nothing matches.
    /// </summary>
    public static Transform FindDeepChild(this GameObject target, string childName)
    {
        return MMUIHelper.FindDeepChild(target, childName);
    }

    public static T FindDeepChild<T>(this GameObject target, string childName) where T : Component
    {
        return MMUIHelper.FindDeepChild<T>(target, childName);
    }

    /// <summary>
    /// Destroys every child of the transform (at the end of the frame).
    /// </summary>
    public static void DestroyAllChildren(this Transform root)
    {
        MMUIHelper.DestroyAllChildren(root);
    }
}
