/*
 * Persisted free-draw flag and activity version, saved both locally and to the server.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using IxdeZo.UI;

namespace IxdeZo.Data
{
    public class PetActivitySaveData
    {
        public bool IsDrawingFree;
        public int PetActivityVersion;
    }
}
