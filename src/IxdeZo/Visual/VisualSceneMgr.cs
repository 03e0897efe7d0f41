/*
 * Keeps the children of the VisualScenes root as a list and shows one of them at a time. Init has
 * to run before RandomVisualScene, which does nothing while the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IxdeZo.Visual
{
    /// <summary>
    /// The stage's look (sky, light, ground dressing): the scene objects under "VisualScenes",
    /// one child per look. Init finds them; RandomVisualScene shows another one at random and
    /// hides the rest.
    /// </summary>
    public class VisualSceneMgr : Singleton<VisualSceneMgr>
    {
        public const string RootName = "VisualScenes";

        private readonly List<GameObject> scenes = new List<GameObject>();

        public int CurrentIndex { get; private set; }

        public GameObject CurrentScene
        {
            get { return CurrentIndex >= 0 && CurrentIndex < scenes.Count ? scenes[CurrentIndex] : null; }
        }

        public VisualSceneMgr()
        {
            // -1 means no look has been chosen yet, so CurrentScene is null until the first
            // RandomVisualScene.
            CurrentIndex = -1;
        }

        public void Init()
        {
            scenes.Clear();
            // Re-running Init drops the old list and index, so the next pick may repeat the look
            // shown before.
            CurrentIndex = -1;
            GameObject root = GameObject.Find(RootName);
            if (root == null)
            {
                return;
            }
            foreach (Transform child in root.transform)
            {
                scenes.Add(child.gameObject);
            }
        }

        public void RandomVisualScene()
        {
            if (scenes.Count == 0)
            {
                return;
            }
            int index = Random.Range(0, scenes.Count);
            if (scenes.Count > 1)
            {
                // With two or more looks, the draw repeats until it differs from the current one,
                // so the look always changes; with a single look, that one is shown again.
                while (index == CurrentIndex)
                {
                    index = Random.Range(0, scenes.Count);
                }
            }
            CurrentIndex = index;
            for (int i = 0; i < scenes.Count; i++)
            {
                scenes[i].SetActive(i == index);
            }
        }
    }
}
