/*
 * One configured drop row, which JewelDropManager turns into a weighted JewelDropInfo.
 */
using System;
using XLua;

namespace IxdeZo.Data
{
	[Serializable]
    public class JewelDropData
    {
		public int GroupId;

		public string Type;

		public int RealId;

		public int RewardNum;

		public int ChanceInGroup;
    }
}
