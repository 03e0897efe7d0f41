/*
 * One jewel box row: lookup keys plus the drop group and the number of draws.
 */
using System;

namespace IxdeZo.Data
{
	[Serializable]
    public class JewelBoxData
    {
		public string HeroType;

		public int UpgradeLevel;

		public int HeroLevel;

		public int JewelNum;

		public int JewelGroupId;

		public string BoxType;
    }
}
