/*
 * Serializable adventure progress: grid ID, map ID and saved cached events.
 */
namespace IxdeZo.Data
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class AdventureSaveData
    {
        public int GridId;
        public int MapId;
        public List<CachedAdvEventSaveData> CachedEvnets;
    }
}
