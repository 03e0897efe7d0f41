/*
 * Records, for each task Id, whether its reward has already been received.
 */
namespace IxdeZo.Data
{
    public class HappySevenSaveData
    {
        public int Id;
        public bool IsReceived;
    }
}
