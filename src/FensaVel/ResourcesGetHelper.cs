using System.Collections.Generic;
using UnityEngine;

namespace FensaVel
{
    /// <summary>
    /// Prefabs loaded from Resources by path ('\' or '/' separated), each loaded once and kept.
    /// </summary>
    public static class ResourcesGetHelper
    {
        private static readonly Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();

        /// <summary>
        /// Drops the kept prefabs, so the next loads read Resources again.
        /// </summary>
        public static void Init()
        {
            cache.Clear();
        }

        /// <summary>
        /// The prefab at path, or null when Resources has none.
        /// </summary>
        public static GameObject GetResource(string path)
        {
            string key = path.Replace('\\', '/');
            GameObject prefab;
            if (!cache.TryGetValue(key, out prefab) || prefab == null)
            {
                prefab = Resources.Load<GameObject>(key);
                if (prefab != null)
                {
                    cache[key] = prefab;
                }
                else
                {
                    Debug.LogError("ResourcesGetHelper: no resource at " + key);
                }
            }
            return prefab;
        }
    }
}
