using System.Collections.Generic;
using UnityEngine;

namespace IxdeZo.Data
{
    /// <summary>
    /// Named time marks: Insert records the real time of a mark, GetTime gives the seconds between
    /// two marks of the same name.
    /// </summary>
    public static class TimeDebugHelper
    {
        private static readonly Dictionary<string, float> marks = new Dictionary<string, float>();

        public static void Insert(string name, string mark)
        {
            marks[name + "." + mark] = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// Seconds from begin to end; 0 while either mark is missing.
        /// </summary>
        public static float GetTime(string name, string begin, string end)
        {
            float beginTime;
            float endTime;
            if (!marks.TryGetValue(name + "." + begin, out beginTime) || !marks.TryGetValue(name + "." + end, out endTime))
            {
                return 0f;
            }
            return endTime - beginTime;
        }
    }
}
