/*
 * Activity entry whose ActivityVersion reads and writes PetActivityManager's PetActivityVersion
 * rather than its own storage.
 */
namespace IxdeZo.Data
    {
    public class PetActivityInfo : ActivityInfo
    {
        public override int ActivityVersion
        {
            get{ return PetActivityManager.Instance.PetActivityVersion;}
            set { PetActivityManager.Instance.PetActivityVersion = value; }
        }
    }
}
