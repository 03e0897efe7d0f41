/*
 * Defines the table row for an equipment item, the saved state of one owned item, and comparers
 * for sorting EquipInfo lists. The save record keeps six colour bonus attributes as separate
 * floats, so plain serializers can store them. GetColorAttri packs them into an FLAttribute and
 * SetColorAttriSaveData unpacks one back.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;

namespace IxdeZo.Data
{
	[Serializable]
	public class EquipData
	{
		public int ID;

		public string Name;

		public string EquipPosition;

		public int QualityLevel;

		public string Description;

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

		public int SellPrice;

		public string MatchedType;
	}

	[Serializable]
	public class EquipSaveData
	{
		public int ID;

		public int CurLevel;

		public bool IsEquiped;

		public string ColorName;

		public float CStrength;

		public float CAgility;

		public float CIntelligence;

		public float CSpirit;

		public float CStamina;

		public float CLuck;

		/// <summary>
		/// Each call builds a new FLAttribute, so edits to the result reach the record only through
		/// SetColorAttriSaveData.
		/// </summary>
		public FLAttribute GetColorAttri()
		{
			return new FLAttribute
			{
				Strength = this.CStrength,
				Agility = this.CAgility,
				Intelligence = this.CIntelligence,
				Spirit = this.CSpirit,
				Stamina = this.CStamina,
				Luck = this.CLuck
			};
		}

		public void SetColorAttriSaveData(FLAttribute attri)
		{
			this.CStrength = attri.Strength;
			this.CAgility = attri.Agility;
			this.CIntelligence = attri.Intelligence;
			this.CSpirit = attri.Spirit;
			this.CStamina = attri.Stamina;
			this.CLuck = attri.Luck;
		}
	}

	public class EquipColorComparer : IComparer<EquipInfo>
	{
		public int Compare(EquipInfo a, EquipInfo b)
		{
			// Sorts in ascending order of colour, and the quality comparer below does the same for
			// quality.
			return a.EquipColor.CompareTo(b.EquipColor);
		}
	}

	public class EquipQualityComparer : IComparer<EquipInfo>
	{
		public int Compare(EquipInfo a, EquipInfo b)
		{
			return a.QualityLevel.CompareTo(b.QualityLevel);
		}
	}

	public class EquipPointComparer : IComparer<EquipInfo>
	{
		public int Compare(EquipInfo a, EquipInfo b)
		{
			// The arguments are swapped so that sorting runs in descending order: an item with 20
			// points comes before one with 10.
			return b.Point.CompareTo(a.Point);
		}
	}
}
