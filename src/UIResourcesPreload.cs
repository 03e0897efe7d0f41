/*
 * Preloads every auto-load UI window prefab except LoadingPopup, one per frame, and reports
 * progress through a callback. Init stores the callback, initialises ResourcesGetHelper and starts
 * the Load coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using FensaVel;
using FensaVel.UI;
using System;
using UnityEngine;

public class UIResourcesPreload : MonoSingleton<UIResourcesPreload>
{
    private Action<float> _loadProgressAction;

    void Start()
    {

    }

    /// <summary>
    /// 开始加载界面资源
    /// </summary>
    public void Init(Action<float> onLoadProgress)
    {
        _loadProgressAction = onLoadProgress;

        ResourcesGetHelper.Init();

        StartCoroutine(Load());
    }

    /// <summary>
    /// 加载资源
    /// </summary>
    /// <returns></returns>
    IEnumerator Load()
    {
        // 计算加载进度
        int curCount = 0;
        // totalCount is fixed before loading starts, so the reported fraction never exceeds 1.
        int totalCount = 0;
        // 需要自动加载的UI
        List<MMUIWindowInfo> loadList = new List<MMUIWindowInfo>();

        // 获取需自动加载的UI
        foreach (MMUIWindowInfo info in Singleton<MMUIManager>.Instance.AllUIWindowInfo.Values)
        {
            if (info.IsAutoLoad)
            {
                if (info.AssetName != "LoadingPopup")
                {
                    totalCount++;
                    loadList.Add(info);
                }
            }
        }

        // 加载UI
        foreach (MMUIWindowInfo windowInfo in loadList)
        {
            DateTime time = DateTime.Now;
            windowInfo.LoadAssetPrefab();
            curCount++;
            if (_loadProgressAction != null)
            {
                // Progress is the fraction loaded so far, so after 3 of 12 windows it reports
                // 0.25. The last call reports 1.
                _loadProgressAction(1.0f * curCount / totalCount);
            }
            double loadTime = (DateTime.Now - time).TotalMilliseconds;
            // Loads that take 5 ms or more are logged with their duration.
            if (loadTime >= 5)
            {
                Debug.Log(windowInfo.AssetName + ":" + loadTime);
            } 
            // Yielding after each prefab spreads the loading work over several frames.
            yield return null;
        }
    }

}
