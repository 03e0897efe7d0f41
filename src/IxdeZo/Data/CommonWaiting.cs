/*
 * Shows or hides one loading overlay. The overlay is built lazily from a Resources prefab the
 * first time it is shown and reused after that. Each show also resets the overlay's
 * WaitingController, if it has one.
 */
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// The waiting overlay shown outside server requests (e.g. the bulletin download): the
    /// WaitingObj prefab under UIRoot, made on first use.
    /// </summary>
    public class CommonWaiting : MonoSingleton<CommonWaiting>
    {
        private const string PrefabPath = "NewResource/Prefab/Common/WaitingObj";
        private GameObject waitingObj;

        public void SetActive(bool isShow)
        {
            if (waitingObj == null)
            {
                // A hide before the first show returns here, so hiding never creates the object.
                if (!isShow)
                {
                    return;
                }
                waitingObj = CreateWaitingObj();
            }
            waitingObj.SetActive(isShow);
            if (isShow)
            {
                WaitingController controller = waitingObj.GetComponent<WaitingController>();
                if (controller != null)
                {
                    controller.Reset();
                }
            }
        }

        private GameObject CreateWaitingObj()
        {
            Object prefab = Resources.Load(PrefabPath);
            // If the prefab is missing, an empty object stands in, so later SetActive calls still
            // have something to toggle.
            GameObject obj = prefab != null ? Instantiate(prefab) as GameObject : new GameObject("CommonWaiting");
            obj.name = "CommonWaiting";
            GameObject uiRoot = GameObject.Find("UIRoot");
            if (uiRoot != null)
            {
                obj.transform.SetParent(uiRoot.transform);
            }
            // SetParent keeps the world transform, so scale, position and rotation are reset here
            // relative to UIRoot.
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = new Vector3(0, 0, -2000);
            obj.transform.localRotation = Quaternion.identity;
            return obj;
        }
    }
}
