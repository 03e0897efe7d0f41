/*
 * Plain serializable record of a store's gold purchase counts, luck weight and free-use flags.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using System;
using XLua;

namespace IxdeZo.Data
{
	[Serializable]
	public class GeniusStoreSaveData
	{
		public int goldOnceTimes;

		public bool IsTodayFree;

		public bool IsTenFreeGet;

		public int GoldTenceTimes;

		public int GoldTenceLuckWeight;
	}
}
