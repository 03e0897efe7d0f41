namespace IxdeZo.Data
{
    /// <summary>
    /// What a hero model wears, for FashionCpt.SetFashion: the body and, per fashion slot, the
    /// piece's PosId (0 = nothing worn there).
    /// </summary>
    public class FashionCptData
    {
        public int bodyID;
        public int helmetID;
        public int maskID;
        public int bracerID;
        public int weaponID;
        public int beltID;
        public int wingID;

        public FashionCptData()
        {
        }

        /// <summary>
        /// Sets the slot's id by position.
        /// </summary>
        internal void SetPosId(FashionPos pos, int posId)
        {
            switch (pos)
            {
                case FashionPos.Helmet:
                    helmetID = posId;
                    break;
                case FashionPos.Mask:
                    maskID = posId;
                    break;
                case FashionPos.Bracer:
                    bracerID = posId;
                    break;
                case FashionPos.Weapon:
                    weaponID = posId;
                    break;
                case FashionPos.Belt:
                    beltID = posId;
                    break;
                case FashionPos.Wing:
                    wingID = posId;
                    break;
            }
        }
    }
}
