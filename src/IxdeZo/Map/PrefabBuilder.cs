using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace IxdeZo.Map
{
    /// <summary>
    /// Places map pieces under a parent: between Begin(parent) and End() each Builder call clones a
    /// prefab from Resources into it. Builder&lt;T&gt; takes the prefab named by T's [Prefab(name, folder)]
    /// attribute (DoorObj: Levels/Door); a type without one gets a new empty object carrying T.
    /// </summary>
    public static class PrefabBuilder
    {
        private static Transform parent;
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static void Begin(Transform root)
        {
            parent = root;
        }

        public static void End()
        {
            parent = null;
        }

        /// <summary>A clone of Resources/&lt;path&gt;/&lt;name&gt;, or an empty object of that name when there is none.</summary>
        public static GameObject Builder(string path, string name)
        {
            string key = string.IsNullOrEmpty(path) ? name : path.Replace('\\', '/') + "/" + name;
            GameObject prefab;
            if (!prefabs.TryGetValue(key, out prefab))
            {
                prefab = Resources.Load<GameObject>(key);
                prefabs[key] = prefab;
            }
            GameObject go;
            if (prefab != null)
            {
                go = (GameObject)Object.Instantiate(prefab);
            }
            else
            {
                Debug.LogWarning("PrefabBuilder: no prefab at Resources/" + key);
                go = new GameObject();
            }
            go.name = name;
            if (parent != null)
            {
                go.transform.parent = parent;
            }
            return go;
        }

        public static T Builder<T>() where T : Component
        {
            string name;
            string folder;
            GameObject go;
            if (TryGetPrefabName(typeof(T), out name, out folder))
            {
                go = Builder(folder, name);
            }
            else
            {
                go = new GameObject(typeof(T).Name);
                if (parent != null)
                {
                    go.transform.parent = parent;
                }
            }
            T cpt = go.GetComponent<T>();
            if (cpt == null)
            {
                cpt = go.AddComponent<T>();
            }
            return cpt;
        }

        // Reads [Prefab(name, folder)] by its constructor arguments.
        private static bool TryGetPrefabName(System.Type type, out string name, out string folder)
        {
            name = null;
            folder = null;
            foreach (CustomAttributeData attribute in type.GetCustomAttributesData())
            {
                if (attribute.AttributeType.Name != "PrefabAttribute" || attribute.ConstructorArguments.Count == 0)
                {
                    continue;
                }
                name = attribute.ConstructorArguments[0].Value as string;
                folder = attribute.ConstructorArguments.Count > 1 ? attribute.ConstructorArguments[1].Value as string : null;
                return !string.IsNullOrEmpty(name);
            }
            return false;
        }
    }
}
