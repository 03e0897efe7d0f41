/*
 * A serializable plain record describing one jewel; it holds only public fields and has no
 * behavior of its own.
 */
using System;
using XLua;

namespace IxdeZo.Data
{
	[Serializable]
    public class JewelData
    {
		public int Id;
		public int Level;
		public float FinalValue;
		public string Name;
		public string Describe;
		public string JeweEffectlType;
		public string ThisJewelType;
		public int JewelSkillId;
		public int Price;
		public int Power;
    }
}
