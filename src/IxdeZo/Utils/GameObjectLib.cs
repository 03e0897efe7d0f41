/*
 * Provides a per-subclass singleton pool of prefab instances. Init reads a LibPathes asset from
 * Resources/Config/LibPath, loads each listed prefab asynchronously, and files it under its asset
 * name. It reports progress as a fraction. Apply hands out an activated instance from that name's
 * pool, instantiating one when none is free. Recycle deactivates an instance and returns it to the
 * pool. Apply and Recycle only find names loaded so far, so they depend on Load having finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace IxdeZo.Utils
{
    public abstract class GameObjectLib<T> : MonoBehaviour where T : GameObjectLib<T>
    {
        private static T _instance;

        public static T Instance
        {
            get
            {

                if (_instance == null)
                {
                    // An existing component in the scene is reused first. Only when none exists is
                    // a new GameObject named "_" plus the type name created and kept across scene
                    // loads.
                    _instance = FindObjectOfType<T>();
                    if (_instance == null)
                    {
                        _instance = new GameObject("_" + typeof(T).Name).AddComponent<T>();
                        DontDestroyOnLoad(_instance);
                    }
                }
                return _instance;
            }
        }

        private void Destroy()
        {

        }

        public class Element
        {
            public GameObject m_OriAsset;
            public List<GameObject> m_objsUnused = new List<GameObject>();
            public LinkedList<GameObject> m_objsUsed = new LinkedList<GameObject>();
        }

        private Dictionary<string, Element> m_Pools = new Dictionary<string, Element>();

        private bool m_bInited = false;
        protected abstract string LibPath { get; }

        private System.Action<float> _loadProgressAction;
        public void Init(System.Action<float> onLoadProgress)
        {
            _loadProgressAction = onLoadProgress;
            StartCoroutine(Load());
        }

        IEnumerator Load()
        {

            var pathObj = Resources.Load("Config/" + LibPath);

            var libPathes = pathObj as LibPathes;

            // Progress divides by this count, so 4 paths report 0.25, 0.5, 0.75 and 1.
            var totalCount = libPathes.Pathes.Length;
            var curCount = 0;

            // This is true only while m_bInited is false, so a Load after completion adds nothing.
            if (!m_bInited != false)
            {
                foreach (string path in libPathes.Pathes)
                {
                    ResourceRequest _request = Resources.LoadAsync(libPathes.Head + "/" + path);
                    yield return _request;
                    var go = (_request.asset) as GameObject;

                    // Paths that load nothing, or a non-GameObject, are skipped but still count
                    // toward progress.
                    if (null != go)
                    {
                        Element ele = new Element();
                        ele.m_OriAsset = go;

                        // Pools are keyed by prefab name, not path, so a later prefab with the
                        // same name replaces the earlier entry.
                        m_Pools[go.name] = ele;
                    }
                    curCount++;
                    if (null != _loadProgressAction)
                    {
                        _loadProgressAction((float)curCount/totalCount);
                    }
                }

                m_bInited = true;
            }
        }

        public bool ContainsObj(string name)
        {
            return m_Pools.ContainsKey(name);
        }

        public GameObject Apply(string strName)
        {
            Element ele = null;
            if (m_Pools.TryGetValue(strName, out ele))
            {
                // An empty free list gets one new instance, named after the key so the same name
                // works for Recycle.
                if (ele.m_objsUnused.Count == 0)
                {
                    GameObject newGO = GameObject.Instantiate(ele.m_OriAsset) as GameObject;
                    newGO.name = strName;
                    ele.m_objsUnused.Add(newGO);
                }

                // Taking from the end avoids shifting the rest of the list.
                GameObject oneGO = ele.m_objsUnused[ele.m_objsUnused.Count - 1];

                ele.m_objsUnused.RemoveAt(ele.m_objsUnused.Count - 1);
                ele.m_objsUsed.AddLast(oneGO);
                oneGO.SetActive(true);
                return oneGO;
            }

            // Names that were never loaded get null.
            return null;
        }

        public void Recycle(string strName, GameObject go)
        {
            Element ele = null;
            if (m_Pools.TryGetValue(strName, out ele))
            {
                go.SetActive(false);
                ele.m_objsUsed.Remove(go);
                ele.m_objsUnused.Add(go);

            }
            // An unknown name still detaches the object from its parent, but it stays active and
            // unpooled.
            go.transform.parent = null;
        }
    }

}
