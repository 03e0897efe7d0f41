/*
 * Holds one serializable jewel skill record: id, description, cooldown, name, duration and effect
 * name.
 */
using System;

namespace IxdeZo.Data
{
    [Serializable]
    public class JewelSkillData
    {
        public int Id;

        public string Describe;

        public float CD;

        public string SkillName;

        public float LastTime;

        public string SkillEffect;
    }
}
