/*
 * Orders guiders by ascending Priority, so sorting puts lower Priority values first.
 */
using System;
using System.Collections.Generic;

namespace FensaVel.Guider
{
    public class BaseTutoComparer : IComparer<BaseGuider>
    {
        public int Compare(BaseGuider guider1, BaseGuider guider2)
        {
            return guider1.Priority.CompareTo(guider2.Priority);
        }
    }
}
