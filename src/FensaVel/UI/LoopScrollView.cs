using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace FensaVel.UI
{
    /// <summary>
    /// The data of one row of a LoopScrollView; each list derives its own.
    /// </summary>
    public class LoopItemData
    {
    }

    /// <summary>
    /// One row object of a LoopScrollView and the index of the data it shows.
    /// </summary>
    [LuaCallCSharp]
    public class LoopItemObject
    {
        public UIWidget widget;
        public int dataIndex;
    }

    /// <summary>
    /// A vertical list that makes one row from itemPrefab for each data item and hands each row
    /// with its data to the caller's init delegate. Rows are kept and reused on the next reset.
    /// </summary>
    public class LoopScrollView : MonoBehaviour
    {
        public delegate void ItemInitDelegate(LoopItemObject item, LoopItemData data);

        public GameObject itemPrefab;

        /// <summary>
        /// Where the first row sits, relative to the list.
        /// </summary>
        public Vector3 StartOffset = Vector3.zero;

        /// <summary>
        /// The scroll limits kept for the list's UIScrollView; a reset puts them back.
        /// </summary>
        public Vector3 CachedMinPos;
        public Vector3 CachedMaxPos;

        private readonly List<LoopItemObject> items = new List<LoopItemObject>();

        /// <summary>
        /// Shows datas, one row each; with fromBottom the first data sits lowest, so the list grows
        /// upward (the chat lines).
        /// </summary>
        public void CommonInitOrReset(List<LoopItemData> datas, ItemInitDelegate onInit, bool fromBottom = false)
        {
            UIScrollView scrollView = GetComponent<UIScrollView>();
            if (scrollView != null && scrollView.enableEdgeLimit)
            {
                scrollView.minPosition = CachedMinPos;
                scrollView.maxPosition = CachedMaxPos;
            }
            while (items.Count < datas.Count)
            {
                GameObject row = Instantiate(itemPrefab);
                row.transform.SetParent(transform);
                row.transform.localScale = Vector3.one;
                items.Add(new LoopItemObject { widget = row.GetComponent<UIWidget>() });
            }
            for (int i = 0; i < items.Count; i++)
            {
                LoopItemObject item = items[i];
                bool used = i < datas.Count;
                item.widget.gameObject.SetActive(used);
                if (!used)
                {
                    continue;
                }
                item.dataIndex = i;
                float step = item.widget.height * i;
                item.widget.transform.localPosition = StartOffset + new Vector3(0, fromBottom ? step : -step, 0);
                if (onInit != null)
                {
                    onInit(item, datas[i]);
                }
            }
        }

        /// <summary>
        /// Scrolls so that the row at index sits at the top, moved by offset.
        /// </summary>
        public void FocusOn(int index, int offset)
        {
            float rowHeight = items.Count > 0 ? items[0].widget.height : 0;
            transform.localPosition = new Vector3(transform.localPosition.x, rowHeight * index + offset, transform.localPosition.z);
        }
    }
}
