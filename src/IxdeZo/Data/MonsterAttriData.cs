/*
 * Serializable record of one monster's attribute values, such as talent, pet, stat and hero-type
 * fields, exposed as public fields for a serializer to fill.
 */
namespace IxdeZo.Data
{
	[System.Serializable]
	public class MonsterAttriData
	{
		public int ID;

		public string GeniusId;

		public string GeniusLevel;

		public float PetLife;

		public float PetAttack;

		public int PetLevel1;

		public string PetAttri1;

		public string AttriLevel1;

		public float Strength;

		public float Agility;

		public float Intelligence;

		public float Spirit;

		public float Stamina;

		public float Luck;

		public string HeroType;
	}
}
