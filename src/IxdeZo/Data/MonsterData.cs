/*
 * Serializable row describing one monster type. It holds display names, a boss flag, movement and
 * attack timing, model and material references, skill IDs, per-quality drop values, and base and
 * growth amounts for experience and gold.
 */
namespace IxdeZo.Data
{
	[System.Serializable]
	public class MonsterData
	{
		public int ID;

		public string ShowName;

		public string Title;

		public string Name;

		public bool IsBoss;

		public float MoveSpeed;

		public float AttackInterval;

		public int RoleID;

		public string ModelName;

		public int MatId;

		public string ShowModelName;

		public int MSkill1_ID;

		public int MSkill2_ID;

		public int ExSkill_ID;

		public float ShootRange;

		/// <summary>
		/// The five drop fields are separate floats, one per quality tier, and nothing here ties
		/// them together.
		/// </summary>
		public float Drop_white;

		public float Drop_green;

		public float Drop_blue;

		public float Drop_purple;

		public float Drop_gold;

		public int Exp_base;

		public int Exp_grow;

		public int Gold_base;

		public int Gold_grow;
	}
}
