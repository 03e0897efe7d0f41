using System.Collections.Generic;

namespace IxdeZo.Data
{
    /// <summary>
    /// Weighted draws: each entry is picked with probability Weight / total weight.
    /// </summary>
    public static class RandomHelper
    {
        /// <summary>
        /// Draws count different entries (fewer if the list runs out of entries with weight).
        /// </summary>
        public static List<T> GetRandomList<T>(List<T> list, int count) where T : RandomObject
        {
            List<T> pool = new List<T>();
            foreach (T item in list)
            {
                if (item != null && item.Weight > 0)
                {
                    pool.Add(item);
                }
            }
            List<T> result = new List<T>();
            while (result.Count < count && pool.Count > 0)
            {
                int total = 0;
                foreach (T item in pool)
                {
                    total += item.Weight;
                }
                int roll = UnityEngine.Random.Range(0, total);
                for (int i = 0; i < pool.Count; i++)
                {
                    roll -= pool[i].Weight;
                    if (roll < 0)
                    {
                        result.Add(pool[i]);
                        pool.RemoveAt(i);
                        break;
                    }
                }
            }
            return result;
        }

        public static List<T> getTList<T>(List<T> list, int count) where T : RandomObject
        {
            return GetRandomList(list, count);
        }
    }
}
