using System;
using System.Collections;
using System.Collections.Generic;
using IxdeZo.Utils;
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// The role and pet models of the stage scene: the prefabs listed in the LibPathes asset
    /// Resources/Config/RoleLib, loaded one per step at scene load (StageShell's second phase),
    /// then handed out by name from a pool of clones and taken back when a role is recycled.
    /// </summary>
    public class RoleLib : MonoSingleton<RoleLib>
    {
        private const string LibPath = "Config/RoleLib";

        private class Pool
        {
            public GameObject Prefab;
            public readonly List<GameObject> Unused = new List<GameObject>();
        }

        private readonly Dictionary<string, Pool> pools = new Dictionary<string, Pool>();
        private Action<float> loadProgressAction;

        public bool IsLoaded { get; private set; }

        public void Init(Action<float> onLoadProgress)
        {
            loadProgressAction = onLoadProgress;
            StartCoroutine(Load());
        }

        private IEnumerator Load()
        {
            LibPathes libPathes = Resources.Load(LibPath) as LibPathes;
            string[] paths = libPathes != null && libPathes.Pathes != null ? libPathes.Pathes : new string[0];
            if (libPathes == null)
            {
                Debug.LogError("RoleLib: no LibPathes at Resources/" + LibPath);
            }
            int loaded = 0;
            foreach (string path in paths)
            {
                ResourceRequest request = Resources.LoadAsync(libPathes.Head + "/" + path);
                yield return request;
                GameObject prefab = request.asset as GameObject;
                if (prefab != null)
                {
                    Pool pool;
                    if (!pools.TryGetValue(prefab.name, out pool))
                    {
                        pool = new Pool();
                        pools[prefab.name] = pool;
                    }
                    pool.Prefab = prefab;
                }
                loaded++;
                Report((float)loaded / paths.Length);
            }
            IsLoaded = true;
            if (paths.Length == 0)
            {
                Report(1f);
            }
        }

        private void Report(float progress)
        {
            if (loadProgressAction != null)
            {
                loadProgressAction(progress);
            }
        }

        public bool ContainsObj(string name)
        {
            return pools.ContainsKey(name);
        }

        /// <summary>An active model of that name (a spare one, or a new clone); null for an unknown name.</summary>
        public GameObject Apply(string name)
        {
            Pool pool;
            if (name == null || !pools.TryGetValue(name, out pool))
            {
                return null;
            }
            GameObject go;
            if (pool.Unused.Count > 0)
            {
                go = pool.Unused[pool.Unused.Count - 1];
                pool.Unused.RemoveAt(pool.Unused.Count - 1);
            }
            else
            {
                go = (GameObject)Instantiate(pool.Prefab);
                go.name = name;
            }
            go.SetActive(true);
            return go;
        }

        /// <summary>Puts a model back into its pool, hidden and detached.</summary>
        public void Recycle(string name, GameObject go)
        {
            if (go == null)
            {
                return;
            }
            go.SetActive(false);
            go.transform.parent = null;
            Pool pool;
            if (pools.TryGetValue(name, out pool) && !pool.Unused.Contains(go))
            {
                pool.Unused.Add(go);
            }
        }
    }
}
