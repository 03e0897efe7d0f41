/*
 * A flat serializable row that pairs a map's id and names with one grid's id and type string.
 */
namespace IxdeZo.Data
{
    [System.Serializable]
    public class AdventureMapData
    {
        public int MapId;
        public string MapBgName;
        public string MapName;
        public int GridId;
        public string GridType;
    }
}
