/*
 * Collects every UIAdjust under this object, plus one on the object itself, and runs their layout
 * adjustment together. Adjust collects the list on first use.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using FensaVel.UI;

[ExecuteInEditMode]
public class UIAdjustController : MonoBehaviour
{
    public bool IsInitialized { get; private set; }

    public List<UIAdjust> AdjustList;

    public void Init()
    {
        IsInitialized = true;

        AdjustList = Finder.GetCompsInChildren<UIAdjust>(gameObject).ToList();

        if (GetComponent<UIAdjust>() != null)
            AdjustList.Add(GetComponent<UIAdjust>());
    }

    public void Adjust()
    {
        if (!IsInitialized)
            Init();
        for (int i = 0; i < AdjustList.Count; i++)
        {
            AdjustList[i].Adjust();
        }
    }

    [com.alriro.lib.core.Button]
    public void AdjustPrefab()
    {
        for (int i = 0; i < AdjustList.Count; i++)
        {
            AdjustList[i].AdjustPrefab();
        }
    }

    [com.alriro.lib.core.Button]
    public void AdjustTween()
    {
        for (int i = 0; i < AdjustList.Count; i++)
        {
            AdjustList[i].AdjustTween();
        }
    }
}
