/*
 * Saved offline-reward state: the last get time stored as a string, plus today's count.
 */
namespace IxdeZo.Data
{
	public class OffLineRewardSaveData
	{
		public string LastGetTime;

		public int TodayGetTimes;
	}
}
