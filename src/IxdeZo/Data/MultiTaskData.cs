/*
 * Wraps an int-to-int dictionary so that reading a missing key returns 0 without adding it, and
 * writing either inserts or overwrites. ValueDic must be assigned before the indexer is used,
 * because nothing here creates it.
 */
using UnityEngine;
using System.Collections.Generic;
namespace IxdeZo.Data
{
    public class MultiTaskData
    {
        public Dictionary<int, int> ValueDic;
        public int this[int key]
        {
            get
            {
                if (ValueDic.ContainsKey(key))
                {
                    return ValueDic[key];
                }
                return 0;
            }
            set
            {
                if (ValueDic.ContainsKey(key))
                {
                    ValueDic[key] = value;
                }
                else
                {
                    ValueDic.Add(key, value);
                }
            }
        }
    }
}
