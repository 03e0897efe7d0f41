/*
 * Downloads one URL in a coroutine on a single-use component: it reports progress under eName
 * once, waits for the WWW, then passes the finished request to onSuccess or calls onFail on error,
 * and finally destroys its own GameObject.
 */
using System;
using System.Collections;
using UnityEngine;

using IxdeZo.Data;

namespace IxdeZo.AB
{
    public class AssetBundleLoader : MonoBehaviour
    {
        public void Load(string url, string eName, Action<WWW> onSuccess, Action onFail)
        {
            StartCoroutine(StartLoading(url, eName, onSuccess, onFail));
        }

        private IEnumerator StartLoading(string url, string eName, Action<WWW> onSuccess, Action onFail)
        {
            WWW request = new WWW(url);
            // Called only once, before the yield, so listeners get the progress from when the
            // request was created and no updates during the download.
            ConfigUpdateEvent.Instance.InvokeUpdateStateChange(eName, request.progress);
            yield return request;

            if (string.IsNullOrEmpty(request.error))
            {
                if(onSuccess != null)
                {
                    onSuccess(request);
                    request = null;
                }
            }
            else
            {
                Debug.Log("fail to download www request : retrying ");
                if (onFail != null)
                {
                    onFail();
                }
            }

            // Runs after both success and failure, so each loader object serves one Load call; any
            // other Load running on the same object ends with it.
            Destroy(gameObject);
        }
    }
}
