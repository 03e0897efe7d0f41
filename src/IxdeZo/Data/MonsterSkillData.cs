/*
 * Raw monster skill row as loaded. MonsterSkillInfo parses its SkillType and RoleSkillEffect
 * strings into enums and treats SkillDeltaValue as the per-level growth.
 */
namespace IxdeZo.Data
{
	[System.Serializable]
	public class MonsterSkillData
	{
		public int ID;

		public string MSkillType;

		public string SkillName;

		public string SkillType;

		public string SkillDescribe;

		public string RoleSkillEffect;

		public float SkillBaseValue;

		public float LastTime;

		public float CD;

		public float SkillDeltaValue;

		public float FixedDamage;

		public float GrowDamage;

		public string Summary;
	}
}
