/*
 * A serializable weighted entry that pairs a refine result amount with its draw weight.
 */
using System;

namespace IxdeZo.Data
{
    [Serializable]
    public class RefineNumData
    {
        public int RefineResult;

        public int Weight;
    }
}
