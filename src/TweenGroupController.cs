/*
 * Plays a set of UITweeners forward together and reports when all have finished. Init replaces
 * each tweener's finish listeners with one that records a completion. A coroutine started by
 * PlayForward then polls once per frame until there are as many completions as tweeners. At that
 * point it sets isFinished and runs the stored forward or reverse callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TweenGroupController : MonoBehaviour
{
    public UITweener[] TweenGroup;

    EventDelegate.Callback onFinishedCallBack_Forward;
    EventDelegate.Callback onFinishedCallBack_Reverse;

    bool isReverse;
    List<bool> finishList = new List<bool>();

    public bool isFinished { get; private set; }
    public bool isInitialized { get; private set; }

    public void Init()
    {
        isInitialized = true;

        if (TweenGroup == null)
            TweenGroup = new UITweener[0];
        for (int i = 0; i < TweenGroup.Length; i++)
        {
            // Clearing drops any listeners added elsewhere, so completion is counted only here.
            TweenGroup[i].onFinished.Clear();
            TweenGroup[i].AddOnFinished(() =>
            {
                finishList.Add(true);
            });
        }
    }

    IEnumerator WaitForFinished()
    {
        while (finishList.Count < TweenGroup.Length)
            yield return 0;
        isFinished = true;
        if (isReverse)
        {
            if (onFinishedCallBack_Reverse != null)
                onFinishedCallBack_Reverse();
        }
        else
        {
            if (onFinishedCallBack_Forward != null)
                onFinishedCallBack_Forward();
        }
    }

    public void SetOnForwardFinished(EventDelegate.Callback onFinished)
    {
        onFinishedCallBack_Forward = onFinished;
    }

    public void SetOnReverseFinished(EventDelegate.Callback onFinished)
    {
        onFinishedCallBack_Reverse = onFinished;
    }

    [com.alriro.lib.core.Button]
    public void PlayForward()
    {
        if (!isInitialized)
            Init();
        // With no tweens the group counts as finished at once, and no callback runs.
        if(TweenGroup.Length == 0)
        {
            isFinished = true;
            return;
        }

        for (int i = 0; i < TweenGroup.Length; i++)
        {
            TweenGroup[i].ResetToBeginning();
            TweenGroup[i].PlayForward();
        }

        isFinished = false;
        isReverse = false;
        finishList.Clear();
        // Stopping the previous wait keeps a replay from firing the callback for the earlier run.
        StopAllCoroutines();
        StartCoroutine(WaitForFinished());
    }

    [com.alriro.lib.core.Button]
    public void FindTween()
    {
        TweenGroup = Finder.GetCompsInChildren<UITweener>(gameObject);
    }
}
