/*
 * Keeps the game's asset bundles in step with a server copy and loads bundles and assets from
 * local storage. UpdateAssetBundle starts a callback-driven chain: read the local manifest, fetch
 * the server version XML, then either offer a new installer or fetch the server manifest and
 * download each changed bundle one at a time. Each step is started from the previous request's
 * callback, so the order is kept by the callbacks rather than by the caller. The manifest fields,
 * the download queue and a single retry counter are shared across that chain. Progress and
 * outcomes are reported as state-name strings through ConfigUpdateEvent.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.IO;

using UnityEngine;
using BestHTTP;
using IxdeZo;
using IxdeZo.Data;

namespace IxdeZo.AB
{
    public class AssetBundleManager : Singleton<AssetBundleManager>
    {
        /// <summary>
        /// Lazily loaded backing field for AssetBundleData; once set it is reused and never
        /// reloaded.
        /// </summary>
        AssetBundle assetBundleData;
        /// <summary>
        /// Set by LoadLocalManifest and replaced by the server manifest once an update starts;
        /// GetAssetBundle reads it, so it must be set before any bundle lookup.
        /// </summary>
        AssetBundleManifest localAssetBundleManifest;
        /// <summary>
        /// Filled only after a successful server manifest download; null until then.
        /// </summary>
        AssetBundleManifest serverAssetBundleManifest;

        /// <summary>
        /// Kept after parsing so DownLoadNewApk can later read the installer URL from it.
        /// </summary>
        XmlDocument serverVersionXml;

        public AssetBundle AssetBundleData
        {
            get
            {
                // The bundle is loaded from the persistent copy if one exists, otherwise from the
                // streaming copy.
                if (assetBundleData == null) { assetBundleData = AssetBundle.LoadFromFile(GetCheckedPath("localdata")); }
                return assetBundleData;
            }
        }

        public AssetBundleManifest LocalAssetBundleManifest
        {
            get
            {
                return localAssetBundleManifest;
            }
        }

        public AssetBundleManifest ServerAssetBundleManifest
        {
            get
            {
                return serverAssetBundleManifest;
            }
        }

        public XmlDocument ServerVersionXml
        {
            get
            {
                return serverVersionXml;
            }
        }

        /// <summary>
        /// Cache of opened bundles by name; a key may hold null, which GetAssetBundle treats as
        /// needing a reload.
        /// </summary>
        private Dictionary<string, AssetBundle> _cachedABList = new Dictionary<string, AssetBundle>();
        /// <summary>
        /// Consecutive-failure counter shared by every download chain; each success resets it to
        /// zero.
        /// </summary>
        private int _failCount = 0;
        /// <summary>
        /// Held as a float so 1 / _totalCount divides as floating point rather than integers.
        /// </summary>
        private float _totalCount = 0;
        /// <summary>
        /// _start and _end bound the progress slice of the bundle now downloading, in the range 0
        /// to 1.
        /// </summary>
        private float _start = 0;
        private float _end = 0;
        private string _curLoading = null;
        /// <summary>
        /// Names of bundles still waiting to download; LoadNextBundle dequeues one per request.
        /// </summary>
        private Queue<string> _updateABList = null;
        /// <summary>
        /// Raw server manifest bytes, kept until every bundle has downloaded and then written to
        /// disk.
        /// </summary>
        private byte[] _serverManifestData = null;
        private string StreamingPath = Application.dataPath + "!assets/";
        private string PersisPath = Application.persistentDataPath + "/";

        public string ManifestName
        {
            get
            {
                // Also used as the manifest bundle's file name, because the manifest bundle is
                // named after the platform folder.
                return GetPlatformFolderForAssetBundles(Application.platform);
            }
        }

        #region getassetbundle
        /// <summary>
        /// Returns a cached bundle, reloads one whose cache entry is null, or opens a bundle listed
        /// in the local manifest; an unknown name returns null and is not cached.
        /// </summary>
        public AssetBundle GetAssetBundle(string abName)
        {
            AssetBundle rtAB = null;

            if (_cachedABList.ContainsKey(abName))
            {
                rtAB = _cachedABList[abName];
                if (rtAB == null)
                {
                    rtAB = AssetBundle.LoadFromFile(GetCheckedPath(abName));
                    _cachedABList[abName] = rtAB;
                }
            }
            else
            {
                // Requires localAssetBundleManifest to be loaded first, which UpdateAssetBundle
                // does.
                if(localAssetBundleManifest.GetAllAssetBundles().ToList().Contains(abName))
                {
                    rtAB = AssetBundle.LoadFromFile(GetCheckedPath(abName));
                    _cachedABList.Add(abName, rtAB);
                }
            }
            return rtAB;
        }

        public UnityEngine.Object GetObjectFromAB(string abName, string objName)
        {
            AssetBundle ab = GetAssetBundle(abName);
            // Assets missing from the bundle give null rather than an exception.
            if (ab.Contains(objName))
            {
                return ab.LoadAsset(objName);
            }

            return null;
        }

        public T GetGenericObjFromAB<T>(string abName, string objName) where T : UnityEngine.Object
        {
            AssetBundle ab = GetAssetBundle(abName);
            if (ab.Contains(objName))
            {
                return ab.LoadAsset<T>(objName);
            }

            return null;
        }

        public string GetCheckedPath(string objName)
        {
            // A file in persistent storage overrides the streaming copy, so downloaded bundles
            // take priority over the ones shipped with the app.
            string rtPath = File.Exists(PersisPath + objName) ? PersisPath : StreamingPath;
            return rtPath + objName;
        }
        #endregion

        #region localload
        /// <summary>
        /// Splits the 0 to 1 progress range evenly over the queued bundles. With four bundles,
        /// _start begins at -0.25 and _end at 0, so the first LoadNextBundle moves them to 0 and
        /// 0.25.
        /// </summary>
        private void StartLoadAssetBundle()
        {
            _totalCount = _updateABList.Count;
            // Only reached when the queue is non-empty, so _totalCount is never zero here.
            _start = 0 - 1/_totalCount;
            _end = 0;
            LoadNextBundle();
        }

        private void LoadNextBundle()
        {
            // An empty queue means every bundle is saved. The manifest is written only at this
            // point, so an interrupted update leaves the old manifest on disk and the next run
            // diffs again.
            if (_updateABList.Count == 0)
            {
                if (_serverManifestData != null)
                {
                    File.WriteAllBytes(PersisPath+ManifestName, _serverManifestData);
                    _serverManifestData = null;
                }
                ConfigUpdateEvent.Instance.InvokeUpdateStateChange("FinishUpdating", null);
                return;
            }
            // Shifts the progress slice forward by one bundle's share before starting the next
            // download.
            _start += 1 / _totalCount;
            _end += 1 / _totalCount;
            _curLoading = _updateABList.Dequeue();
            LoadAssetBundle(_curLoading, _start, _end);
        }

        private void LoadAssetBundle(string fileName, float startProgress, float endProgress)
        {
            // The URL is built from the server root, the Android folder, the SDK channel type and
            // the bundle name.
            HTTPRequest request = new HTTPRequest(new Uri(ServerManager.ApkServerUri + "Android/" + quicksdk.QuickSDK.getInstance().channelType() + "/" + fileName));
            request.MethodType = HTTPMethods.Get;
            request.Timeout = new System.TimeSpan(0, 0, 8);
            request.ConnectTimeout = new System.TimeSpan(0,0,8);
            request.Send();
            request.OnProgress = (
                HTTPRequest originalRequest,
                int downloaded,
                int downloadLength) => 
            {
                OnLoadProgress(originalRequest, downloaded, downloadLength,startProgress,endProgress);
            };
            request.Callback = (
                HTTPRequest originalRequest,
                HTTPResponse response) =>
            {
                OnLoadFinish(originalRequest, response, fileName);
            };
        }

        private void OnLoadProgress(HTTPRequest originalRequest, int downloaded, int downloadLength,float start, float end)
        {
            // Maps this file's fraction into its slice. With a slice of 0.25 to 0.5 and half
            // downloaded, the progress reported is 0.375.
            float curProgress = (float)downloaded / (float)downloadLength;
            ConfigUpdateEvent.Instance.InvokeUpdateStateChange("Updating", start + curProgress*(end-start));
        }

        private void OnLoadFinish(HTTPRequest originalRequest, HTTPResponse response,string fileName)
        {
            if(response == null || !response.IsSuccess)
            {
                Debug.Log("download newest assetbundle data fail : tring again");
                // Retries while the counter is 0 to 3, which gives up to four retries before the
                // message is shown and the chain stops.
                if (_failCount <= 3)
                {
                    _failCount++;
                    // Retries with the shared fields, which still describe the same bundle because
                    // the next one is only dequeued after a success.
                    LoadAssetBundle(_curLoading, _start, _end);
                }
                else
                {
                    MessageHelper.ShowShortMessage("更新服务器配置数据失败，请检查网络并重启游戏！");
                }
                return;
            }
            Debug.Log("update assetBundle" + fileName + "finished");
            _failCount = 0;
            // Saving to persistent storage makes GetCheckedPath prefer this copy from now on.
            File.WriteAllBytes(PersisPath+fileName, response.Data);
            LoadNextBundle();
        }
        #endregion

        #region servertask
        /// <summary>
        /// Only starts the asynchronous chain; StartCheck is raised before any server response
        /// arrives.
        /// </summary>
        public void UpdateAssetBundle()
        {
            LoadLocalManifest();
            LoadServerVersionXml();
            ConfigUpdateEvent.Instance.InvokeUpdateStateChange("StartCheck", null);
        }

        void LoadLocalManifest()
        {
            AssetBundle ab = AssetBundle.LoadFromFile(GetCheckedPath(ManifestName));
            // Unloading with false frees the bundle but keeps the loaded manifest object usable.
            localAssetBundleManifest = (AssetBundleManifest)ab.LoadAsset("AssetBundleManifest", typeof(AssetBundleManifest));
            ab.Unload(false);
        }

        void LoadServerVersionXml()
        {
            HTTPRequest request = new HTTPRequest(new Uri(ServerManager.ApkServerUri + "Android/"+quicksdk.QuickSDK.getInstance().channelType()+"/version.xml"));
            request.MethodType = HTTPMethods.Get;
            request.Timeout = new System.TimeSpan(0, 0, 8);
            request.ConnectTimeout = new System.TimeSpan(0, 0, 8);
            request.Send();
            request.Callback = FinishLoadServerVersionxml;
        }

        void FinishLoadServerVersionxml(HTTPRequest originalRequest, HTTPResponse response)
        {
            if (response == null || !response.IsSuccess)
            {
                Debug.Log("download server Version fail : tring again");
                if (_failCount <= 3)
                {
                    _failCount++;
                    LoadServerVersionXml();
                }
                else
                {
                    NetworkWarning.Instance.Show(0);
                }
                return;
            }
            _failCount = 0;
            Debug.Log("finish downloading server Version Xml");
            XmlDocument serverVersionXml = new XmlDocument();
            // With no resolver, external resources referenced by the XML are not fetched while
            // parsing.
            serverVersionXml.XmlResolver = null;
            serverVersionXml.LoadXml(response.DataAsText);
            this.serverVersionXml = serverVersionXml;

            // Expects a Config/ShowUpdateVersion element with a code attribute; it is read from
            // the first match.
            XmlNodeList ESSelectNodeListVersion = serverVersionXml.SelectNodes("/Config/ShowUpdateVersion");
            string version = ((XmlAttribute)ESSelectNodeListVersion[0].Attributes["code"]).Value;

            string[] sNewVersion = version.Split('.');
            string[] sVersion = UniData.Instance.VersionName.Split('.');

            bool bIsHotFix = false;
            // Only the first two dot-separated parts are compared, and the first part that differs
            // decides. Server 2.3 against local 2.1 needs a new installer; 1.9 against 2.0 does
            // not, and neither does a difference only in the third part.
            for (int index = 0; index < 2; index++)
            {
                if (Convert.ToInt32(sNewVersion[index]) != Convert.ToInt32(sVersion[index]))
                {
                    bIsHotFix = Convert.ToInt32(sNewVersion[index]) > Convert.ToInt32(sVersion[index]);
                    break;
                }
            }

            if (bIsHotFix)
            {
                NetworkWarning.Instance.Show(1);
                ConfigUpdateEvent.Instance.InvokeUpdateStateChange("NewApk", null);
            }
            else
            {
                // A matching or older major.minor version goes on to the asset bundle check
                // instead.
                LoadServerManifest();
            }
            
        }

        public void DownLoadNewApk()
        {
            if (ServerVersionXml == null)
            {
                Debug.LogError("DownLoadNewApk ======= server xml Error!");
                return;
            }

            XmlNodeList ESSelectNodeListVersion = ServerVersionXml.SelectNodes("/Config/UpdateURL");
            // The installer URL comes from the UpdateURL attribute of the first Config/UpdateURL
            // element.
            string url = ((XmlAttribute)ESSelectNodeListVersion[0].Attributes["UpdateURL"]).Value;
            HTTPRequest request = new HTTPRequest(new Uri(url));
            request.MethodType = HTTPMethods.Get;
            // Uses long timeouts because the whole installer is downloaded in one request.
            request.Timeout = new System.TimeSpan(0, 0, 900);
            request.ConnectTimeout = new System.TimeSpan(0, 0, 900);
            request.Send();
            request.OnProgress = (
                HTTPRequest originalRequest,
                int downloaded,
                int downloadLength) =>
            {
                OnDownLoadProgress(originalRequest, downloaded, downloadLength);
            };
            request.Callback = (
                HTTPRequest originalRequest,
                HTTPResponse response) =>
            {
                OnLoadApkFinish(originalRequest, response);
            };
        }

        void OnDownLoadProgress(HTTPRequest originalRequest, int downloaded, int downloadLength)
        {
            float curProgress = (float)downloaded / (float)downloadLength;
            // Reports the raw 0 to 1 fraction, since the installer download is not split into
            // slices.
            ConfigUpdateEvent.Instance.InvokeUpdateStateChange("downloadApk", curProgress);
        }

        void OnLoadApkFinish(HTTPRequest originalRequest, HTTPResponse response)
        {
            if (response == null || !response.IsSuccess)
            {
                Debug.Log("download new Apk data fail : tring again");
                if (_failCount <= 3)
                {
                    _failCount++;
                    DownLoadNewApk();
                }
                else
                {
                    MessageHelper.ShowShortMessage("下载最新安装包失败，请检查网络并重启游戏！");
                }
                NetworkWarning.Instance.Show(0);
                return;
            }
            Debug.Log(" +++++++++++++ DownLoad New Apk Success ++++++++++++++");
            // Any earlier file at the target path is deleted before the new installer is written,
            // and then installation is handed to the SDK bridge.
            if (File.Exists("/sdcard/wangzhechuanqi.apk"))
            {
                File.Delete("/sdcard/wangzhechuanqi.apk");
            }
            File.WriteAllBytes("/sdcard/wangzhechuanqi.apk", response.Data);

            SDKBridge.GameApkInstall();
        }

        void LoadServerManifest()
        {
            HTTPRequest request = new HTTPRequest(new Uri(ServerManager.ApkServerUri + "Android/" + quicksdk.QuickSDK.getInstance().channelType() + "/Android"));
            request.MethodType = HTTPMethods.Get;
            request.Timeout = new System.TimeSpan(0, 0, 8);
            request.ConnectTimeout = new System.TimeSpan(0, 0, 8);
            request.Send();
            request.Callback = FinishLoadServerManifest;
        }

        void FinishLoadServerManifest(HTTPRequest originalRequest, HTTPResponse response)
        {
            if (response == null || !response.IsSuccess)
            {
                Debug.Log("download server manifest fail : tring again");
                if (_failCount <= 3)
                {
                    _failCount++;
                    LoadServerManifest();
                }
                else
                {
                    NetworkWarning.Instance.Show(0);
                }
                return;
            }
            _failCount = 0;
            Debug.Log("finish downloading server manifest");
            // The manifest is sent as a bundle, so it is opened from memory the same way the local
            // one is opened from a file.
            AssetBundle ab = AssetBundle.LoadFromMemory(response.Data);
            serverAssetBundleManifest = (AssetBundleManifest)ab.LoadAsset("AssetBundleManifest", typeof(AssetBundleManifest));
            ab.Unload(false);
            _updateABList = GetUpdateABList();
            if (_updateABList.Count > 0)
            {
                // The bytes are kept here so LoadNextBundle can write the manifest after the last
                // bundle.
                _serverManifestData = response.Data;
                StartLoadAssetBundle();
                ConfigUpdateEvent.Instance.InvokeUpdateStateChange("NeedUpdate", null);
                // Swapped in after the download queue has been built from both manifests, so later
                // GetAssetBundle calls look up names in the server list.
                localAssetBundleManifest = serverAssetBundleManifest;
            }
            else
            {
                ConfigUpdateEvent.Instance.InvokeUpdateStateChange("NoUpdate", null);
            }
        }

        /// <summary>
        /// Queues every bundle in the server manifest that is missing locally or whose hash
        /// differs, in the server's order. Bundles listed only in the local manifest are not
        /// queued.
        /// </summary>
        Queue<string> GetUpdateABList()
        {
            Queue<string> rt = new Queue<string>();
            string[] serverABList = serverAssetBundleManifest.GetAllAssetBundles();
            List<string> localABList = localAssetBundleManifest.GetAllAssetBundles().ToList();
            for (int idx = 0,e=serverABList.Length; idx<e; ++idx)
            {
                string abName = serverABList[idx];
                if (!localABList.Contains(abName))
                {
                    rt.Enqueue(abName);
                    continue;
                }
                Hash128 hash1 = localAssetBundleManifest.GetAssetBundleHash(abName);
                Hash128 hash2 = serverAssetBundleManifest.GetAssetBundleHash(abName);

                if (!Equals(hash1, hash2))
                {
                    rt.Enqueue(abName);
                }
            }
            return rt;
        }

        public static string GetPlatformFolderForAssetBundles(RuntimePlatform platform)
        {
            switch (platform)
            {
                case RuntimePlatform.Android:
                    return "Android";
                case RuntimePlatform.IPhonePlayer:
                    return "iOS";
                case RuntimePlatform.OSXWebPlayer:
                case RuntimePlatform.WindowsWebPlayer:
                    return "WebPlayer";
                case RuntimePlatform.WindowsPlayer:
                    return "Windows";
                case RuntimePlatform.OSXPlayer:
                    return "OSX";
                default:
                    // Platforms not listed give null, so ManifestName and the manifest path also
                    // depend on it.
                    return null;
            }
        }
        #endregion
    }


}
