using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// Second-level stats added by an equipment refine step; read into an SLAttribute.
    /// </summary>
    [Serializable]
    public class RefineAttriData
    {
        public float HP;
        public float PhyAttack;
        public float MagAttack;
        public float Critical;
        public float Armour;
        public float MagicRes;
        public float Dodge;
        public float Hit;
        public float Tenacity;
        public float Arp;
        public float Mgp;
    }
}
