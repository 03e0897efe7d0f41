/*
 * Holds one serialized soft-guider record, which GuiderManager passes to the SoftGuider
 * constructor while loading.
 */
using System;

namespace FensaVel.Guider
{
    [Serializable]
    public class SoftGuiderData
    {
        public int GuiderId;

        public int Priority;

        public string StepList;

        public string Tag;

        public int TriggerStage;

        public string RelateKeyPage;
    }
}
